/*
 * Design-time behaviour for a TextField control. It limits which selection handles are offered and
 * redirects the control's Text property to a private designer property. That property writes
 * through to the control and then calls Select(0,0) on it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ObdaTra
{
    public class TextFieldDesigner : ControlDesigner
    {
        public TextFieldDesigner() {
        }

        public override SelectionRules SelectionRules
        {
          get{
            SelectionRules rules = base.SelectionRules;
            // The AND keeps only those base rules among Locked, Visible, Moveable and the left and
            // right sizing handles, so top and bottom resizing is never offered.
            rules &= SelectionRules.Locked | SelectionRules.Visible | SelectionRules.Moveable | SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
            return rules;
          }
        }

        public override void Initialize(IComponent component) {
            base.Initialize(component);
        }


        protected override void PreFilterProperties(IDictionary properties) {
            base.PreFilterProperties(properties);
            string[] propstoremove = new string[]{
            "Text"
          };
            Attribute[] attributests = new Attribute[0];
            for(int i = 0; i < propstoremove.Length; i++){
                PropertyDescriptor propertyDescriptor = (PropertyDescriptor)properties[propstoremove[i]];
                if(propertyDescriptor != null){
                    // CreateProperty rebinds Text onto this designer's private Text with no extra
                    // attributes, so property grid edits go through its setter.
                    properties[propstoremove[i]] = TypeDescriptor.CreateProperty(typeof(ObdaTra.TextFieldDesigner), propertyDescriptor, attributests);
                }
            }
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }
        private string Text{
            get{
                return base.Control.Text;
            }
            set{
                base.Control.Text = value;
                ((ObdaTra.TextField)base.Control).Select(0,0);
            }
        }
    }
}
