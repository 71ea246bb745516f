/*
 * Keeps undo and redo history for SolteniaKbCmd objects in labelled sequences. Each stack entry
 * pairs a label with the commands that applied within one sequence. Apply outside an open sequence
 * wraps the command in a one-command sequence. Undo moves the top entry to the redo stack, undoing
 * its commands in reverse, and Redo replays them in order. Any exception clears both stacks before
 * it is rethrown.
 */
using System;
using System.Collections.Generic;

namespace SellaTo.DataTier {
	public class SolteniaKbCmdManager {
		public event EventHandler Clearing;
		public event EventHandler Cleared;
		public event EventHandler ProcessingCmdSequence;
		public event EventHandler ProcessedCmdSequence;

		public event EventHandler<SolteniaKbCmdEventArgs> ApplyingCmd;
		public event EventHandler<SolteniaKbCmdEventArgs> AppliedCmd;
		public event EventHandler<SolteniaKbCmdEventArgs> UndoingCmd;
		public event EventHandler<SolteniaKbCmdEventArgs> UndoneCmd;
		public event EventHandler<SolteniaKbCmdEventArgs> RedoingCmd;
		public event EventHandler<SolteniaKbCmdEventArgs> RedoneCmd;

		/// <summary>
		/// Both read false while a sequence is open, which includes the time Undo and Redo run,
		/// since those set inCmdSequence themselves.
		/// </summary>
		public bool CanUndo { get { return (!inCmdSequence && undoStack.Count > 0); } }
		public bool CanRedo { get { return (!inCmdSequence && redoStack.Count > 0); } }


		/// <summary>
		/// Returns an empty string when the stack is empty. Otherwise it returns the label given to
		/// BeginCmdSequence, or the CmdLabel of a lone applied command.
		/// </summary>
		public string UndoLabel { get { return ((undoStack.Count == 0) ? "" : undoStack.Peek().Item1); } }
		public string RedoLabel { get { return ((redoStack.Count == 0) ? "" : redoStack.Peek().Item1); } }


		/// <summary>
		/// While a sequence is open, the top undo entry is the one that InternalApply adds commands
		/// to.
		/// </summary>
		readonly Stack<Tuple<string, List<SolteniaKbCmd>>> undoStack = new Stack<Tuple<string, List<SolteniaKbCmd>>>();
		readonly Stack<Tuple<string, List<SolteniaKbCmd>>> redoStack = new Stack<Tuple<string, List<SolteniaKbCmd>>>();


		/// <summary>
		/// Refused while a sequence is open. Apply uses InternalClear for failures inside one.
		/// </summary>
		public void Clear() {
			if (inCmdSequence) { throw new InvalidOperationException("Clearing while processing a command sequence is not allowed."); }

			InternalClear();
		}

		private void InternalClear() {
			DoClearing();

			undoStack.Clear();
			redoStack.Clear();

			DoCleared();
		}



		public bool InCmdSequence { get { return inCmdSequence; } }
		public string CmdSequenceLabel { get; private set; }

		/// <summary>
		/// Starting new work discards redo history. An empty entry is pushed at once, so a sequence
		/// in which no command applies still leaves an entry that Undo and Redo move without
		/// effect.
		/// </summary>
		public void BeginCmdSequence(string label = "") {
			if (inCmdSequence) { throw new System.InvalidOperationException("Already processing a command sequence."); }

			DoProcessingCmdSequence();


			redoStack.Clear();
			undoStack.Push(new Tuple<string, List<SolteniaKbCmd>>(label, new List<SolteniaKbCmd>()));

			CmdSequenceLabel = label;
			inCmdSequence = true;
		}

		/// <summary>
		/// The entry pushed by BeginCmdSequence stays on the undo stack. Ending only closes the
		/// sequence and raises ProcessedCmdSequence.
		/// </summary>
		public void EndCmdSequence() {
			if (!inCmdSequence) { throw new System.InvalidOperationException("Not processing a command sequence."); }

			CmdSequenceLabel = "";
			inCmdSequence = false;


			DoProcessedCmdSequence();
		}

		private bool inCmdSequence;



		public bool Apply(SolteniaKbCmd cmd) {
			if (cmd == null) { throw new ArgumentNullException(nameof(cmd)); }

			if (inCmdSequence) {
				try {
					return InternalApply(cmd);
				} catch {
					// A failure inside an open sequence wipes all history, including commands
					// already applied in this sequence, so those can no longer be undone.
					InternalClear();
					// The sequence stays open, so it needs a fresh top entry for later commands.
					undoStack.Push(new Tuple<string, List<SolteniaKbCmd>>(CmdSequenceLabel, new List<SolteniaKbCmd>()));
					throw;
				}
			} else {
				try {
					// EndCmdSequence runs in finally so that the sequence is closed before the
					// catch calls Clear, which throws while a sequence is open.
					BeginCmdSequence(cmd.CmdLabel);
					try {
						return InternalApply(cmd);
					} finally {
						EndCmdSequence();
					}
				} catch {
					Clear();
					throw;
				}
			}
		}

		private bool InternalApply(SolteniaKbCmd cmd) {
			if (cmd == null) { throw new ArgumentNullException(nameof(cmd)); }

			DoApplyingCmd(cmd);


			// Only commands that return true are recorded. AppliedCmd fires in either case, but
			// not when Apply throws.
			bool applied = cmd.Apply();
			if (applied) {
				undoStack.Peek().Item2.Add(cmd);
			}


			DoAppliedCmd(cmd);

			return applied;
		}


		public void Undo() {
			if (inCmdSequence) { throw new InvalidOperationException("Undoing while processing a command sequence is not allowed."); }

			try {
				// On an empty undo stack, Peek throws InvalidOperationException. That reaches the
				// outer catch, so the redo stack is cleared too before the exception is rethrown.
				var cmds = undoStack.Peek();
				if (cmds == null) { throw new InvalidOperationException(); }


				DoProcessingCmdSequence();

				// Marking a sequence as open makes nested Undo, Redo, Clear or BeginCmdSequence
				// calls from event handlers throw.
				inCmdSequence = true;
				try {
					undoStack.Pop();
					// Commands are undone in reverse order: an entry holding A, B, C is undone as
					// C, B, A.
					for (int i= cmds.Item2.Count-1; i >= 0; i--) {
						var cmd = cmds.Item2[i];
						DoUndoingCmd(cmd);
						try {
							cmd.Undo();
						} catch {
							throw;
						}
						DoUndoneCmd(cmd);
					}
					// The entry reaches the redo stack only after every command has undone. On
					// failure it has already been popped, and Clear drops the rest.
					redoStack.Push(cmds);
				} finally {
					// Reset in finally so that the outer catch can call Clear without it throwing.
					inCmdSequence = false;

					DoProcessedCmdSequence();
				}

			} catch {
				Clear();
				throw;
			}
		}

		public void Redo() {
			if (inCmdSequence) { throw new InvalidOperationException("Redoing while processing a command sequence is not allowed."); }

			try {
				var cmds = redoStack.Peek();
				if (cmds == null) { throw new InvalidOperationException(); }


				DoProcessingCmdSequence();

				inCmdSequence = true;
				try {
					redoStack.Pop();
					// Commands are redone in their original order, matching how they were first
					// applied.
					foreach (var cmd in cmds.Item2) {
						DoRedoingCmd(cmd);
						try {
							cmd.Redo();
						} catch {
							throw;
						}
						DoRedoneCmd(cmd);
					}
					undoStack.Push(cmds);
				} finally {
					inCmdSequence = false;
					DoProcessedCmdSequence();
				}

			} catch {
				Clear();
				throw;
			}
		}




		/// <summary>
		/// Each Do helper raises its event with this manager as sender. The command variants reject
		/// null before any handler runs.
		/// </summary>
		protected void DoClearing() {
			Clearing?.Invoke(this, EventArgs.Empty);
		}

		protected void DoCleared() {
			Cleared?.Invoke(this, EventArgs.Empty);
		}

		protected void DoProcessingCmdSequence() {
			ProcessingCmdSequence?.Invoke(this, EventArgs.Empty);
		}
		protected void DoProcessedCmdSequence() {
			ProcessedCmdSequence?.Invoke(this, EventArgs.Empty);
		}

		protected void DoApplyingCmd(SolteniaKbCmd solteniaKbCmd) {
			if (solteniaKbCmd == null) { throw new ArgumentNullException(nameof(solteniaKbCmd)); }

			ApplyingCmd?.Invoke(this, new SolteniaKbCmdEventArgs(solteniaKbCmd));
		}

		protected void DoAppliedCmd(SolteniaKbCmd solteniaKbCmd) {
			if (solteniaKbCmd == null) { throw new ArgumentNullException(nameof(solteniaKbCmd)); }

			AppliedCmd?.Invoke(this, new SolteniaKbCmdEventArgs(solteniaKbCmd));
		}

		protected void DoUndoingCmd(SolteniaKbCmd solteniaKbCmd) {
			if (solteniaKbCmd == null) { throw new ArgumentNullException(nameof(solteniaKbCmd)); }

			UndoingCmd?.Invoke(this, new SolteniaKbCmdEventArgs(solteniaKbCmd));
		}

		protected void DoUndoneCmd(SolteniaKbCmd solteniaKbCmd) {
			if (solteniaKbCmd == null) { throw new ArgumentNullException(nameof(solteniaKbCmd)); }

			UndoneCmd?.Invoke(this, new SolteniaKbCmdEventArgs(solteniaKbCmd));
		}

		protected void DoRedoingCmd(SolteniaKbCmd solteniaKbCmd) {
			if (solteniaKbCmd == null) { throw new ArgumentNullException(nameof(solteniaKbCmd)); }

			RedoingCmd?.Invoke(this, new SolteniaKbCmdEventArgs(solteniaKbCmd));
		}

		protected void DoRedoneCmd(SolteniaKbCmd solteniaKbCmd) {
			if (solteniaKbCmd == null) { throw new ArgumentNullException(nameof(solteniaKbCmd)); }

			RedoneCmd?.Invoke(this, new SolteniaKbCmdEventArgs(solteniaKbCmd));
		}
	}
}
