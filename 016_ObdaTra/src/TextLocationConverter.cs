/*
 * Lets the property grid and other TypeDescriptor users turn a string into a TextLocation and
 * back, while the location can still expand into sub-properties. Parsing looks for an 'L', a comma
 * and a 'C', and output relies on TextLocation.ToString.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ObdaTra
{
    class TextLocationConverter : System.ComponentModel.ExpandableObjectConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(String) )
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
        {
            if( value is String ) 
            {
                try
                {
                    string strValue = (string) value;
                    // IndexOf takes the first match of each marker and is case-sensitive, and each
                    // number starts two characters past its letter. For "L=3,C=7" the line is
                    // Substring(2, 1) = "3" and the character is Substring(6, 1) = "7".
                    int  iFirstIndex = strValue.IndexOf( 'L' );
                    int  iSecondIndex = strValue.IndexOf( ',' );
                    int iThirdIndex = strValue.IndexOf( 'C' );
                    if ((iFirstIndex != -1) && (iSecondIndex != -1) && (iThirdIndex != -1) )
                    {
                        int line = int.Parse(strValue.Substring(iFirstIndex + 2, iSecondIndex - (iFirstIndex + 2) ));
                        int ch = int.Parse(strValue.Substring(iThirdIndex + 2, strValue.Length - (iThirdIndex + 2) ));
                        return new TextLocation(line, ch);
                    }
                }
                catch
                {
                }
                // A missing marker, bad digits or a negative substring length all end here,
                // because the empty catch swallows the parse error.
                throw new ArgumentException("Can not convert '" + (string)value + "' to type TextLocation");
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
        {
            if( destinationType == typeof( String ) && value is TextLocation ) 
            {
                TextLocation loc  = (TextLocation)value;
                return loc.ToString();
            }
            return base.ConvertTo( context, culture, value, destinationType);
        }
    }
}
