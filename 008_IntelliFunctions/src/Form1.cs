/*
 * A Windows Forms demo that hosts a ProgramEdit control, switches on its tooltip, list and prompt
 * popups, and fills a new buffer with instructions. Three handlers answer the control's popup
 * events by reading e.ItemName and writing the answer back into the event args. Tooltips cover the
 * words of a using line, lists cover object1 and object2, and prompts cover function1 and
 * function2. Any other name gets null. The only state the handlers share is imageList1, which
 * supplies the list icons.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntelliFunctions
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		private ObdaTra.ProgramEdit programEdit1;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These calls rely on InitializeComponent having already assigned programEdit1; run
			// before it, they would dereference a null field.
			programEdit1.IntelliTooltipEnabled = true;
			programEdit1.IntelliListEnabled = true;
			programEdit1.IntelliPromptEnabled = true;

			programEdit1.NewFile();

			// The sample text names the words the handlers below react to (using, System, Windows,
			// Forms, object1, object2, function1). function2 is handled too but is not mentioned
			// here.
			programEdit1.Insert("\n");
			programEdit1.Insert("\tPlease move your mouse over the following words \n");
			programEdit1.Insert("to try IntelliTooltip:\n\n");
			programEdit1.Insert("\t\tusing System.Windows.Forms\n\n\n");
			programEdit1.Insert("Please type \"object1.\" or \"object2.\" to try IntelliList.\n\n\n");
			programEdit1.Insert("Please type \"function1(\" to try IntelliPrompt.\n\n\n");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose call; when disposing is
			// false, only the base class cleanup runs.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Windows Forms needs the single-threaded apartment that the STAThread attribute above
			// gives this thread.
			Application.Run(new Form1());
		}

		private void programEdit1_IntelliTooltipPopup(object sender, ObdaTra.IntelliTooltipPopupEventArgs e)
		{
			// Matching is exact and case-sensitive, so "Using" or "system" falls through to the
			// null tooltip.
			if (e.ItemName == "using")
			{
				e.ItemTooltip = "using is a keyword of C#";
			}
			else if (e.ItemName == "System")
			{
				e.ItemTooltip = "namespace System";
			}
			else if (e.ItemName == "Windows")
			{
				e.ItemTooltip = "namespace System.Windows";
			}
			else if (e.ItemName == "Forms")
			{
				e.ItemTooltip = "namespace System.Windows.Forms";
			}
			else
			{
				e.ItemTooltip = null;
			}
		}

		private void programEdit1_IntelliListPopup(object sender, ObdaTra.IntelliListPopupEventArgs e)
		{
			// The image list is assigned for every name, even when no choices follow.
			e.ItemImageList = imageList1;
			ArrayList choices = new System.Collections.ArrayList();
			ArrayList imageIndexes = new System.Collections.ArrayList();

			if (e.ItemName == "object1")
			{
				// Twenty choices at 5 per page span four pages. object2 below shows 15 per page,
				// so its list spans two pages.
				e.ItemFont = new Font("Arial", 12, System.Drawing.FontStyle.Bold);
				e.ItemsPerPage = 5;
				
				choices.Add("object1_Method1");
				// Each choice is paired by position with an image index that cycles 0 to 4. For
				// example, Method6 gets index 0 and Method10 gets 4, so imageList1 needs at least
				// five images.
				imageIndexes.Add(0);
				choices.Add("object1_Method2");
				imageIndexes.Add(1);
				choices.Add("object1_Method3");
				imageIndexes.Add(2);
				choices.Add("object1_Method4");
				imageIndexes.Add(3);
				choices.Add("object1_Method5");
				imageIndexes.Add(4);
				choices.Add("object1_Method6");
				imageIndexes.Add(0);
				choices.Add("object1_Method7");
				imageIndexes.Add(1);
				choices.Add("object1_Method8");
				imageIndexes.Add(2);
				choices.Add("object1_Method9");
				imageIndexes.Add(3);
				choices.Add("object1_Method10");
				imageIndexes.Add(4);
				choices.Add("object1_Method11");
				imageIndexes.Add(0);
				choices.Add("object1_Method12");
				imageIndexes.Add(1);
				choices.Add("object1_Method13");
				imageIndexes.Add(2);
				choices.Add("object1_Method14");
				imageIndexes.Add(3);
				choices.Add("object1_Method15");
				imageIndexes.Add(4);
				choices.Add("object1_Method16");
				imageIndexes.Add(0);
				choices.Add("object1_Method17");
				imageIndexes.Add(1);
				choices.Add("object1_Method18");
				imageIndexes.Add(2);
				choices.Add("object1_Method19");
				imageIndexes.Add(3);
				choices.Add("object1_Method20");
				imageIndexes.Add(4);

				// Both lists go back together and must stay the same length so that every choice
				// has an icon.
				e.Choices = choices;
				e.ImageIndexes = imageIndexes;
			}
			else if (e.ItemName == "object2")
			{
				e.ItemFont = new Font("Times", 10, FontStyle.Italic);
				e.ItemsPerPage = 15;
				
				choices.Add("object2_Method1");
				imageIndexes.Add(0);
				choices.Add("object2_Method2");
				imageIndexes.Add(1);
				choices.Add("object2_Method3");
				imageIndexes.Add(2);
				choices.Add("object2_Method4");
				imageIndexes.Add(3);
				choices.Add("object2_Method5");
				imageIndexes.Add(4);
				choices.Add("object2_Method6");
				imageIndexes.Add(0);
				choices.Add("object2_Method7");
				imageIndexes.Add(1);
				choices.Add("object2_Method8");
				imageIndexes.Add(2);
				choices.Add("object2_Method9");
				imageIndexes.Add(3);
				choices.Add("object2_Method10");
				imageIndexes.Add(4);
				choices.Add("object2_Method11");
				imageIndexes.Add(0);
				choices.Add("object2_Method12");
				imageIndexes.Add(1);
				choices.Add("object2_Method13");
				imageIndexes.Add(2);
				choices.Add("object2_Method14");
				imageIndexes.Add(3);
				choices.Add("object2_Method15");
				imageIndexes.Add(4);
				choices.Add("object2_Method16");
				imageIndexes.Add(0);
				choices.Add("object2_Method17");
				imageIndexes.Add(1);
				choices.Add("object2_Method18");
				imageIndexes.Add(2);
				choices.Add("object2_Method19");
				imageIndexes.Add(3);
				choices.Add("object2_Method20");
				imageIndexes.Add(4);

				e.Choices = choices;
				e.ImageIndexes = imageIndexes;
			}
			else
			{
				// Only Choices is cleared here; ImageIndexes and the font keep whatever the args
				// already held.
				e.Choices = null;
			}
		}

		private void programEdit1_IntelliPromptPopup(object sender, ObdaTra.IntelliPromptPopupEventArgs e)
		{
			ArrayList prompts = new System.Collections.ArrayList();

			if (e.ItemName == "function1")
			{
				// Each prompt is one overload: the first line is the signature, and the later
				// lines, split by newlines, describe the arguments.
				prompts.Add("function1 (int arg1, int arg2)\n arg1: integer argument 1. \n arg2: integer argument 2.");
				prompts.Add("function1 (float arg1, float arg2)\n arg1: float argument 1. \n arg2: float argument 2.");
				prompts.Add("function1 (double arg1, double arg2)\n arg1: double argument 1. \n arg2: double argument 2.");

				e.Prompts = prompts;
			}
			else if (e.ItemName == "function2")
			{
				prompts.Add("function2 (int arg1, int arg2)\n arg1: integer argument 1. \n arg2: integer argument 2.");
				prompts.Add("function2 (float arg1, float arg2)\n arg1: float argument 1. \n arg2: float argument 2.");
				prompts.Add("function2 (double arg1, double arg2)\n arg1: double argument 1. \n arg2: double argument 2.");

				e.Prompts = prompts;
			}
			else
			{
				// Names other than function1 and function2 get no prompt.
				e.Prompts = null;
			}
		}
	}
}
