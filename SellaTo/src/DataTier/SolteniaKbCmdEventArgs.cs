/*
 * Carries the command that a manager event is about. The constructor stores it without a null
 * check.
 */
using System;

namespace SellaTo.DataTier {
	public class SolteniaKbCmdEventArgs : EventArgs {
		public SolteniaKbCmdEventArgs(SolteniaKbCmd solteniaKbCmd) :base() {
			this.SolteniaKbCmd = solteniaKbCmd;
		}

		public SolteniaKbCmd SolteniaKbCmd { get; }
	}
}
