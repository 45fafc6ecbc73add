/*
 * Undo/redo command objects for a TextField, each storing character indices and, where needed, the
 * removed text, and wrapping its edits in StartEditAction/EndEditAction. CompositeEditAction
 * groups several actions, redoing them in the order added and undoing them in reverse, and stops
 * at the first one that returns false. Insert and delete mirror each other: before removing a
 * range, each copies its text into StrText, and it clears StrText after putting the text back, so
 * one action object can be undone and redone repeatedly. GetEditActionDescription maps an action's
 * type to a display label.
 */
using System;
using System.Collections;

namespace ObdaTra
{
	public abstract class EditAction
	{
		protected TextField textField;
		protected EditActionType actionType;

		public abstract bool Redo();
		public abstract bool Undo();

		/// <summary>
		/// Returns a fixed label for each listed type, and "Unknown action" for any other value.
		/// The action must be non-null, since its type is read directly.
		/// </summary>
		public static string GetEditActionDescription(EditAction action)
		{
			string res;

			switch (action.EditActionType)
			{
				case EditActionType.None: 
					res = "Not an action"; 
					break;
				case EditActionType.UserEditAction:
					res = "User action";
					break;
				case EditActionType.Insert: 
					res = "Insert"; 
					break;
				case EditActionType.Delete: 
					res = "Delete"; 
					break;

				case EditActionType.MoveCaret: 
					res = "Move caret"; 
					break;
				case EditActionType.SelectText: 
					res = "Select text"; 
					break;

				case EditActionType.Cut: 
					res = "Cut"; 
					break;
				case EditActionType.Paste: 
					res = "Paste"; 
					break;
				case EditActionType.Type: 
					res = "Type"; 
					break;
				case EditActionType.Tab: 
					res = "Tab"; 
					break;
				case EditActionType.Enter: 
					res = "Enter"; 
					break;
				case EditActionType.Backspace: 
					res = "Backspace"; 
					break;
				case EditActionType.Indent: 
					res = "Indent"; 
					break;
				case EditActionType.Unindent: 
					res = "Unindent"; 
					break;
				case EditActionType.DragDrop: 
					res = "Drag/Drop"; 
					break;
				case EditActionType.ConvertTabsSpaces: 
					res = "Convet tabs/spaces"; 
					break;
				case EditActionType.Replace: 
					res = "Replace"; 
					break;
				case EditActionType.ReplaceAll: 
					res = "Replace all"; 
					break;
				case EditActionType.ChangeCase:
					res = "Change case";
					break;
				case EditActionType.DeleteHorizontalWhiteSpace:
					res = "Delete horizontal white space";
					break;
				default: 
					res = "Unknown action"; 
					break;
			}

			return res;
		}
		public EditActionType EditActionType
		{
			get 
			{
				return this.actionType;
			}
			set
			{
				this.actionType = value;
			}
		}
	}

	public class CompositeEditAction : EditAction
	{
		public CompositeEditAction(EditActionType actionType, TextField tbp)
		{
			this.actionType = actionType;
			this.textField = tbp;
		}

		/// <summary>
		/// Child actions in the order added. Redo walks them forward and Undo walks them backward,
		/// so later edits are reverted before the earlier edits they were applied on top of.
		/// </summary>
		private ArrayList actionList = new ArrayList();


		public void AddEditAction(EditAction action)
		{
			this.actionList.Add(action);
		}

		/// <summary>
		/// Returns false at the first child that fails. Children already redone stay applied, and
		/// the rest are not attempted.
		/// </summary>
		public override bool Redo()
		{
			for(int i=0; i<this.actionList.Count; i++)
			{
				if (!((EditAction)this.actionList[i]).Redo()) return false;
			}
			return true;
		}

		public override bool Undo()
		{
			for(int i=this.actionList.Count-1; i>=0; i--)
			{
				if (!((EditAction)this.actionList[i]).Undo()) return false;
			}
			return true;
		}

		public int EditActionCount
		{
			get { return this.actionList.Count; }
		}

		public ArrayList EditActionList
		{
			get { return this.actionList; }
		}
	}

	/// <summary>
	/// Holds caret indices from before and after a move. UpdateCaretPos follows each SetCaretChar
	/// so that the shown caret matches the stored index.
	/// </summary>
	public class EditActionCaretMove : EditAction
	{
		public int LcOld;
		public int LcNew;

		public EditActionCaretMove(TextField tbp, int lcOld, int lcNew)
		{
			this.actionType = EditActionType.MoveCaret;
			this.textField = tbp;
			this.LcOld = lcOld;
			this.LcNew = lcNew;
		}

		public override bool Redo()
		{
			textField.StartEditAction();
			textField.SetCaretChar(this.LcNew);
			textField.UpdateCaretPos();
			textField.EndEditAction();
			return true;
		}

		public override bool Undo()
		{
			textField.StartEditAction();
			textField.SetCaretChar(this.LcOld);
			textField.UpdateCaretPos();
			textField.EndEditAction();
			return true;
		}
	}

	public class EditActionInsert : EditAction
	{
		public string StrText;
		public int LcStart;
		public int LcEnd;

		/// <summary>
		/// StrText starts null because the inserted text is already in the field when this action
		/// is created. Undo captures that text before deleting it.
		/// </summary>
		public EditActionInsert(TextField tbp, int lcStart, int lcEnd)
		{
			this.actionType = EditActionType.Insert;
			this.textField = tbp;
			this.StrText = null;
			this.LcStart = lcStart;
			this.LcEnd = lcEnd;
		}

		public override bool Redo()
		{
			textField.StartEditAction();
			textField.Insert(this.LcStart, this.StrText);
			// Cleared after reinsertion, so the next Undo reads the text from the field again
			// instead of keeping a second copy.
			this.StrText = null;
			textField.EndEditAction();
			return true;
		}

		public override bool Undo()
		{
			textField.StartEditAction();
			// Copies LcStart..LcEnd before the deletion so that Redo can insert the same text
			// again.
			this.StrText = textField.GetString(this.LcStart, this.LcEnd);
			textField.Delete(this.LcStart, this.LcEnd);
			textField.EndEditAction();
			return true;
		}
	}

	public class EditActionDelete : EditAction
	{
		public string StrText;
		public int LcStart;
		public int LcEnd;

		/// <summary>
		/// Reads the text from the field at construction, so this must be created while the range
		/// is still present, before the deletion runs.
		/// </summary>
		public EditActionDelete(TextField tbp, int lcStart, int lcEnd)
		{
			this.actionType = EditActionType.Delete;
			this.textField = tbp;
			this.StrText = tbp.GetString(lcStart, lcEnd);
			this.LcStart = lcStart;
			this.LcEnd = lcEnd;
		}

		public override bool Redo()
		{
			textField.StartEditAction();
			// Re-reads the range from the field, because Undo set StrText to null after
			// reinserting it.
			this.StrText = textField.GetString(this.LcStart, this.LcEnd);
			textField.Delete(this.LcStart, this.LcEnd);
			textField.EndEditAction();
			return true;
		}

		public override bool Undo()
		{
			textField.StartEditAction();
			textField.Insert(this.LcStart, this.StrText);
			this.StrText = null;
			textField.EndEditAction();
			return true;
		}
	}

	public class EditActionSelect : EditAction
	{
		public int LcStart;
		public int LcEnd;

		/// <summary>
		/// Redo selects LcStart..LcEnd with the caret at LcEnd. Undo only clears the selection and
		/// puts the caret at LcStart, and it does not restore any earlier selection.
		/// </summary>
		public EditActionSelect(TextField tbp, int lcStart, int lcEnd)
		{
			this.actionType = EditActionType.SelectText;
			this.textField = tbp;
			this.LcStart = lcStart;
			this.LcEnd = lcEnd;
		}

		public override bool Redo()
		{
			textField.StartEditAction();
			textField.Select(this.LcStart, this.LcEnd);
			textField.SetCaretChar(this.LcEnd);
			textField.UpdateCaretPos();
			textField.EndEditAction();
			return true;
		}

		public override bool Undo()
		{
			textField.StartEditAction();
			textField.UnSelect();
			textField.SetCaretChar(this.LcStart);
			textField.UpdateCaretPos();
			textField.EndEditAction();
			return true;
		}
	}
}
