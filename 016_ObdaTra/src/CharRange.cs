/*
 * Models a range of integer character codes whose two ends may be stored in either order.
 * Containment, intersection and equality first call Normalize, which returns a new instance with
 * the lower end in Start. Ordering and the relational operators compare only the lower ends.
 */
#region Using Directives

using System;

#endregion

namespace ObdaTra {
	public class CharRange : IComparable {
		public int Start = 1;
		public int End = 1;

		/// <summary>
		/// True when both ends match, so the default 1..1 range and Empty both report empty.
		/// </summary>
		public bool IsEmpty {
			get { return this.Start == this.End; }

		}
		public int RealStart {
			get {
				if (this.Start > this.End) return this.End;
				return this.Start;
			}
		}
		public int RealEnd {
			get {
				if (this.Start > this.End) return this.Start;
				return this.End;
			}
		}

		public static readonly CharRange Empty = new CharRange(-1, -1);

		public CharRange() {}

		public CharRange(CharRange cr) {
			this.Start = cr.Start;
			this.End = cr.End;
		}
		public CharRange(int start, int end) {
			this.Start = start;
			this.End = end;
		}


		public bool Contains(int ch) {
			var norm = this.Normalize();
			return (norm.Start<=ch) && ((norm.End>=ch));
		}
		public bool Contains(CharRange cr) {
			var norm = this.Normalize();
			var crNorm = cr.Normalize();
			return (crNorm.Start >= norm.Start) && (crNorm.End <= norm.End);
		}
		/// <summary>
		/// Two cases: this starts at or before cr and ends past cr's start, or cr starts strictly
		/// before this and ends past this's start; for example [1,5] and [5,9] give false because
		/// neither end reaches past the other's start.
		/// </summary>
		public bool Intersects(CharRange cr) {
			var norm = this.Normalize();
			var crNorm = cr.Normalize();
			return (norm.End > crNorm.Start && norm.Start <= crNorm.Start) || (crNorm.End > norm.Start && crNorm.Start < norm.Start);
		}


		public override string ToString() {
			return "Start: " + this.Start + ",End: " + this.End;
		}
		/// <summary>
		/// Compares normalized copies, so (5,2) equals (2,5).
		/// </summary>
		public override bool Equals(object o) {
			if (o == null)
				return false;
			var cr1 = this.Normalize();
			var cr2 = ((CharRange)o).Normalize();
			return (cr1.Start == cr2.Start) && (cr1.End == cr2.End);
		}
		/// <summary>
		/// Hashes the normalized text so that ranges equal under Equals share a hash code.
		/// </summary>
		public override int GetHashCode() {
			return this.Normalize().ToString().GetHashCode();
		}


		/// <summary>
		/// Only the lower ends are compared, so (2,5) and (2,9) compare as 0 even though Equals
		/// reports them different.
		/// </summary>
		int IComparable.CompareTo(object o) {
			int start1 = this.Start < this.End ? this.Start : this.End;
			int start2 = ((CharRange)o).Start < ((CharRange)o).End ? ((CharRange)o).Start : ((CharRange)o).End;
			if (start1 > start2) return 1;
			if (start1 < start2) return -1;
			return 0;
		}

		public CharRange Normalize(){
			if (this.Start <= this.End)
				return new CharRange(this.Start, this.End);
			else
				return new CharRange(this.End, this.Start);
		}
		public bool IsNormalized() {
			return (this.Start <= this.End);
		}
		/// <summary>
		/// The object casts check for null without calling this operator again.
		/// </summary>
		public static bool operator ==(CharRange cr1, CharRange cr2) {
			if ((object)cr1 == null && (object)cr2 == null)
				return true;
			if ((object)cr1 == null || (object)cr2 == null)
				return false;
			return cr1.Equals(cr2);
		}
		public static bool operator !=(CharRange cr1, CharRange cr2) {
			return !(cr1 == cr2);
		}
		public static bool operator <(CharRange cr1, CharRange cr2) {
			return ((IComparable)cr1).CompareTo(cr2) < 0;
		}
		public static bool operator <=(CharRange cr1, CharRange cr2) {
			return ((IComparable)cr1).CompareTo(cr2) <= 0;
		}
		public static bool operator >(CharRange cr1, CharRange cr2) {
			return ((IComparable)cr1).CompareTo(cr2) > 0;
		}
		public static bool operator >=(CharRange cr1, CharRange cr2) {
			return ((IComparable)cr1).CompareTo(cr2) >= 0;
		}

	}
}
