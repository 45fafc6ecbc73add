/*
 * Keeps edit actions on two stacks. PushAction, PopAction, PeekAction, ClearRedo, CanRedo and
 * UndoCount all work on stackNew, and the counted Undo and Redo overloads repeat the single-step
 * versions.
 */
using System.Collections;

namespace ObdaTra
{
	partial class UndoRedoManager
	{
		#region Private Members
		private Stack stackOld = new Stack();
		private Stack stackNew = new Stack();
		#endregion

		internal void PushAction(EditAction act)
		{
			this.stackNew.Push(act);
		}

		/// <summary>
		/// A count of zero or less returns true without doing anything. A failure partway through
		/// returns false and leaves the earlier steps applied.
		/// </summary>
		internal bool Undo(int actionsCount)
		{
			for(int i=0; i<actionsCount; i++)
			{
				if (!this.Undo()) return false;
			}
			return true;
		}

		internal bool Redo(int actionsCount)
		{
			for(int i=0; i<actionsCount; i++)
			{
				if (!this.Redo()) return false;
			}
			return true;
		}

		internal void PopAction()
		{
			this.stackNew.Pop();
		}

		internal void ClearRedo()
		{
			this.stackNew.Clear();
		}
		internal EditAction PeekAction()
		{
			return (EditAction)this.stackNew.Peek();
		}

		internal bool CanRedo
		{
			get { return this.stackNew.Count > 0; }
		}

		internal bool CanUndo
		{
			get;
		}

		internal int ActionCount
		{
			get;
		}

		internal int UndoCount
		{
			get { return this.stackNew.Count; }
		}
	}
}
