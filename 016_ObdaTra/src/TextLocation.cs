using System;

namespace ObdaTra {
    public class TextLocation : IComparable {
        public static readonly TextLocation Zero = new TextLocation(0, 0);
        /// <summary>
        /// Zero, unlike this, compares as a plain line and column and sorts before the default (1,
        /// 1).
        /// </summary>
        public static readonly TextLocation Infinite = new TextLocation(-1, -1);
        public int Line;
        public int Column;

        public TextLocation() {
            Line = 1;
            Column = 1;
        }

        public TextLocation(TextLocation lc) {
            Line = lc.Line;
            Column = lc.Column;
        }

        public TextLocation(int line, int column) {
            this.Line = line;
            this.Column = column;
        }

        public override string ToString() {
            return "L: " + Line + ", C: " + Column;
        }

        public override bool Equals(object o) {
            if (o == null) {
                return false;
            }

            return (Line == ((TextLocation) o).Line) && (Column == ((TextLocation) o).Column);
        }

        public override int GetHashCode() {
            // The text holds only line and column, so positions equal by Equals get equal hash
            // codes.
            return ToString().GetHashCode();
        }

        public int CompareTo(int line, int column) {
            // Infinite counts only when both line and column are -1; two infinite positions
            // compare equal, and one sorts after any other, e.g. Infinite against (1000, 1) gives
            // 1.
            if ((this.Line == -1) && (this.Column == -1) && (line == -1) && (column == -1)) {
                return 0;
            }

            if ((this.Line == -1) && (this.Column == -1)) {
                return 1;
            }

            if ((line == -1) && (column == -1)) {
                return -1;
            }

            // Line decides first and column only breaks ties, so (2, 100) sorts before (3, 1), and
            // (3, 5) before (3, 9).
            if (this.Line > line) {
                return 1;
            }

            if (this.Line < line) {
                return -1;
            }

            if (this.Line == line) {
                if (this.Column > column) {
                    return 1;
                }

                if (this.Column < column) {
                    return -1;
                }
                return 0;
            }

            return 0;
        }

        int IComparable.CompareTo(object o) {
            return CompareTo(((TextLocation) o).Line, ((TextLocation) o).Column);
        }

        public static bool operator == (TextLocation lc1, TextLocation lc2) {
            // Casting to object compares references without calling this operator again, which
            // would recurse.
            if ((((object) lc1) == null) && (((object) lc2) == null)) {
                return true;
            }

            if ((((object) lc1) == null) || (((object) lc2) == null)) {
                return false;
            }

            return lc1.Equals(lc2);
        }

        public static bool operator != (TextLocation lc1, TextLocation lc2) {
            return !(lc1 == lc2);
        }

        public static bool operator < (TextLocation lc1, TextLocation lc2) {
            return ((IComparable) lc1).CompareTo(lc2) < 0;
        }

        public static bool operator <= (TextLocation lc1, TextLocation lc2) {
            return ((IComparable) lc1).CompareTo(lc2) <= 0;
        }

        public static bool operator > (TextLocation lc1, TextLocation lc2) {
            return ((IComparable) lc1).CompareTo(lc2) > 0;
        }

        public static bool operator >= (TextLocation lc1, TextLocation lc2) {
            return ((IComparable) lc1).CompareTo(lc2) >= 0;
        }

        public bool EqualTo(int line, int column) {
            return CompareTo(line, column) == 0;
        }

        public bool NotEqualTo(int line, int column) {
            return CompareTo(line, column) != 0;
        }

        public bool LessThan(int line, int column) {
            return CompareTo(line, column) < 0;
        }

        public bool LessThanOrEqualTo(int line, int column) {
            return CompareTo(line, column) <= 0;
        }

        public bool GreaterThan(int line, int column) {
            return CompareTo(line, column) > 0;
        }

        public bool GreaterThanOrEqualTo(int line, int column) {
            return CompareTo(line, column) >= 0;
        }
    }
}
