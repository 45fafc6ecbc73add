using System;
using System.Windows.Forms;

namespace ObdaTra
{
    /// <summary>
    /// TextLocationRange is a class that defines a range of text with a start location and end location.
    /// Start and End are inclusive of the range.
    /// </summary>
    public class TextLocationRange : IComparable
    {
        /// <summary>
        /// Start may lie after End; callers should use Normalize, RealStart or RealEnd when order
        /// matters.
        /// </summary>
        public TextLocation Start;
        public TextLocation End;

        public TextLocationRange()
        {
            Start = new TextLocation();
            End = new TextLocation();
        }

        public TextLocationRange(TextLocationRange lcr)
        {
            Start = new TextLocation(lcr.Start);
            End = new TextLocation(lcr.End);
        }

        public TextLocationRange(TextLocation start, TextLocation end)
        {
            Start = new TextLocation(start);
            End = new TextLocation(end);
        }

        public TextLocationRange(int startL, int startC, int endL, int endC)
        {
            Start = new TextLocation(startL, startC);
            End = new TextLocation(endL, endC);
        }

        // Methods

        /// <summary>
        /// Returns whether the given line and character are found within bounds of the range
        /// </summary>
        public bool Contains(int ln, int ch)
        {
            // Normalizing first makes a reversed range test the same as its forward form.
            TextLocationRange lcrNorm = this.Normalize();
            return (lcrNorm.Start.LessThanOrEqualTo(ln, ch) && lcrNorm.End.GreaterThanOrEqualTo(ln, ch));
        }

        /// <summary>
        /// Returns whether a given line and character are found within bounds of the range
        /// </summary>
        public bool Contains(TextLocation lc)
        {
            TextLocationRange lcrNorm = this.Normalize();
            // Both bounds are inclusive, so a location equal to Start or End is inside.
            return (lc >= lcrNorm.Start && lc <= lcrNorm.End);
        }

        /// <summary>
        /// Returns whether a given TextLocationRange is found within bounds of this range
        /// </summary>
        public bool Contains(TextLocationRange lcr)
        {
            TextLocationRange lcrThisNorm = this.Normalize();
            TextLocationRange lcrNorm = lcr.Normalize();
            // Both ends of the given range must lie inside, and an identical range counts as
            // contained.
            return (lcrNorm.Start >= lcrThisNorm.Start && lcrNorm.End <= lcrThisNorm.End);
        }

        /// <summary>
        /// Returns whether a given TextLocationRange intersects with this range
        /// </summary>
        public bool Intersects(TextLocationRange lcr)
        {
            TextLocationRange norm = this.Normalize();
            TextLocationRange lcrNorm = lcr.Normalize();
            // True when one range starts at or before the other and ends strictly past the
            // other's start; ranges meeting at a single location, such as (1,0)-(1,5) and
            // (1,5)-(1,9), give false.
            return ((norm.End > lcrNorm.Start && norm.Start <= lcrNorm.Start) || (lcrNorm.End > norm.Start && lcrNorm.Start < norm.Start));
        }

        /// <summary>
        /// Returns the string representing this
        /// </summary>
        public override string ToString()
        {
            return "Start L: " + Start.L + ", Start C: " + Start.C + "; End L: " + End.L + ", End C: " + End.C;
        }

        /// <summary>
        /// Checks object for equality to this
        /// </summary>
        public override bool Equals(object o)
        {
            if (o == null)
                return false;

            // Equality ignores direction, so a reversed range equals its forward form.
            TextLocationRange lcrThisNorm = this.Normalize();
            TextLocationRange lcrNorm = ((TextLocationRange)o).Normalize();
            return (lcrThisNorm.Start == lcrNorm.Start && lcrThisNorm.End == lcrNorm.End);
        }

        /// <summary>
        /// Returns string representing the normalised range as the hash code
        /// </summary>
        public override int GetHashCode()
        {
            return Normalize().ToString().GetHashCode();
        }

        /// <summary>
        /// Compares a given TextLocationRange's start to this region's start
        /// </summary>
        int IComparable.CompareTo(object o)
        {
            // Ordering uses the earlier of the two ends, so a reversed range sorts by its End; a
            // range from (5,0) back to (2,3) sorts at (2,3).
            TextLocation startThis = Start < End ? Start : End;
            TextLocation startO = ((TextLocationRange)o).Start < ((TextLocationRange)o).End ? ((TextLocationRange)o).Start : ((TextLocationRange)o).End;
            if (startThis > startO)
                return 1;
            else if (startThis < startO)
                return -1;

            return 0;
        }

        /// <summary>
        /// Returns a normalized TextLocationRange where Start is never greater than End
        /// </summary>
        public TextLocationRange Normalize()
        {
            // Always returns a new range object, never this one.
            if (Start <= End)
                return new TextLocationRange(Start, End);

            return new TextLocationRange(End, Start);
        }

        /// <summary>
        /// Returns whether this Start is less than or equal to End
        /// </summary>
        public bool IsNormalized()
        {
            return (Start <= End);
        }

        /// <summary>
        /// Checks two TextLocationRanges for equality
        /// </summary>
        public static bool operator ==(TextLocationRange lcr1, TextLocationRange lcr2)
        {
            // Casting to object compares references and avoids calling this operator again.
            if ((object)lcr1 == null && (object)lcr2 == null) return true;
            if ((object)lcr1 == null || (object)lcr2 == null) return false;
            return lcr1.Equals(lcr2);
        }

        /// <summary>
        /// Checks two TextLocationRanges for inequality
        /// </summary>
        public static bool operator !=(TextLocationRange lcr1, TextLocationRange lcr2)
        {
            return !(lcr1 == lcr2);
        }

        /// <summary>
        /// Checks two TextLocationRanges to see if the first's start is smaller
        /// </summary>
        public static bool operator <(TextLocationRange lcr1, TextLocationRange lcr2)
        {
            // These operators compare only the starts, so ranges with the same start but different
            // ends are neither less nor greater, and both <= and >= hold.
            return ((IComparable)lcr1).CompareTo(lcr2) < 0;
        }

        /// <summary>
        /// Checks two TextLocationRanges to see if the first's start is smaller or equal
        /// </summary>
        public static bool operator <=(TextLocationRange lcr1, TextLocationRange lcr2)
        {
            return ((IComparable)lcr1).CompareTo(lcr2) <= 0;
        }

        /// <summary>
        /// Checks two TextLocationRanges to see if the first's start is greater
        /// </summary>
        public static bool operator >(TextLocationRange lcr1, TextLocationRange lcr2)
        {
            return ((IComparable)lcr1).CompareTo(lcr2) > 0;
        }

        /// <summary>
        /// Checks two TextLocationRanges to see if the first's start is greater or equal
        /// </summary>
        public static bool operator >=(TextLocationRange lcr1, TextLocationRange lcr2)
        {
            return ((IComparable)lcr1).CompareTo(lcr2) >= 0;
        }

        /// <summary>
        /// Every line and column is -1, and since Start equals End, IsEmpty reports true for this
        /// value.
        /// </summary>
        public static readonly TextLocationRange Empty = new TextLocationRange(-1, -1, -1, -1);

        /// <summary>
        /// Start equal to End counts as empty, although Contains still reports that one location as
        /// inside.
        /// </summary>
        public bool IsEmpty { get { return Start == End; } }

        public TextLocation RealStart
        {
            get
            {
                if (Start <= End) return Start;
                else return End;
            }
        }
        public TextLocation RealEnd
        {
            get
            {
                if (Start <= End) return End;
                else return Start;
            }
        }
    }
}
