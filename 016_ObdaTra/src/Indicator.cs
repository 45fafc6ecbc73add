using System;
using System.Collections;
using System.Drawing;

namespace ObdaTra
{
	/// <summary>
	/// A mark drawn in a line's cell of ProgramEdit's indicator margin. Its name is the key of
	/// every name-based call; where a line has several, the lowest displaying order is drawn on
	/// top.
	/// </summary>
	public abstract class Indicator
	{
		public abstract string GetName();

		public virtual int GetDisplayingOrder()
		{
			return 100;
		}

		public abstract void Draw( Graphics g, Rectangle rect, Color foreColor, Color backColor );
	}

	/// <summary>
	/// The built-in indicator of the bookmark commands: black on cyan, drawn above the others.
	/// </summary>
	public class Bookmark : Indicator
	{
		public override string GetName()
		{
			return "Bookmark";
		}

		public override int GetDisplayingOrder()
		{
			return 0;
		}

		public override void Draw( Graphics g, Rectangle rect, Color foreColor, Color backColor )
		{
			Rectangle r = new Rectangle( rect.X + 1, rect.Y + 2, rect.Width - 3, rect.Height - 5 );
			g.FillRectangle( Brushes.Cyan, r );
			g.DrawRectangle( Pens.Black, r );
		}
	}

	/// <summary>
	/// Registers indicator types by name; each gets an index.
	/// </summary>
	internal class IndicatorManager
	{
		private ArrayList indicators = new ArrayList();

		internal bool AddIndicator( Indicator indicator )
		{
			if( GetIndicatorIndex( indicator.GetName() ) >= 0 )
				return false;
			indicators.Add( indicator );
			return true;
		}

		internal Indicator GetIndicator( int index )
		{
			return (Indicator)indicators[index];
		}

		internal int GetIndicatorIndex( string name )
		{
			for( int i = 0; i < indicators.Count; i++ )
				if( GetIndicatorName( i ) == name )
					return i;
			return -1;
		}

		internal string GetIndicatorName( int index )
		{
			return GetIndicator( index ).GetName();
		}
	}
}
