/*
 * Base for a command that is applied once and then alternates between undo and redo. Subclasses do
 * the work in the Perform methods, while the public methods enforce that order. An exception from
 * any Perform method sets CmdFailed, which turns CanUndo and CanRedo off from then on.
 */
using System;

using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {
	public abstract class SolteniaKbCmd {
		private bool hasBeenApplied;
		private bool canUndo;
		private bool canRedo;

		public abstract string CmdLabel { get; }

		protected abstract bool PerformApply();
		protected abstract void PerformUndo();
		protected abstract void PerformRedo();

		public bool Apply() {
			if (!CanApply) { throw new InvalidOperationException(); }

			// The flags are set before PerformApply runs, so undo becomes available even when it
			// returns false.
			hasBeenApplied = true;
			canUndo = true;
			canRedo = false;

			try {
				return PerformApply();
			} catch {
				CmdFailed = true;
				throw;
			}
		}

		public void Undo() {
			if (!CanUndo) { throw new InvalidOperationException(); }

			canUndo = false;
			canRedo = true;

			try {
				PerformUndo();
			} catch {
				CmdFailed = true;
				throw;
			}
		}

		public void Redo() {
			if (!CanRedo) { throw new InvalidOperationException(); }

			canUndo = true;
			canRedo = false;

			try {
				PerformRedo();
			} catch {
				CmdFailed = true;
				throw;
			}
		}

		public bool CmdFailed { get; protected set; }

		public bool HasBeenApplied { get { return hasBeenApplied; } }
		public bool CanApply { get { return !hasBeenApplied; } }
		public bool CanUndo { get { return canUndo && !CmdFailed; } }
		public bool CanRedo { get { return canRedo && !CmdFailed; } }
	}
}
