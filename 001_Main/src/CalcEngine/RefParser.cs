using System;
using System.Collections;
using System.Text;

namespace Infragistics.Win.CalcEngine
{
	#region RefParser

	/// <summary>
	/// Parses the text of a reference into <see cref="RefTuple"/> objects.
	/// A reference is a list of names separated by <c>/</c>; a leading <c>//</c> makes it fully qualified
	/// (its first name is a root such as a named reference, a control alias or a grid);
	/// <c>..</c> steps to the parent; each name may be followed by a scope in parentheses:
	/// <c>(*)</c>, <c>(n)</c>, <c>(+n)</c>, <c>(-n)</c> or <c>(Name=Value,...)</c>.
	/// A backslash escapes the next character.
	/// </summary>
	public class RefParser : IEnumerable
	{
		#region NameValuePair

		/// <summary>
		/// A name and a value of a <c>(Name=Value,...)</c> scope.
		/// </summary>
		public class NameValuePair
		{
			private string name;
			private string value;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="name">The name.</param>
			/// <param name="value">The value.</param>
			public NameValuePair(string name, string value)
			{
				this.name = name;
				this.value = value;
			}

			/// <summary>
			/// Returns the name.
			/// </summary>
			public string Name
			{
				get { return this.name; }
			}

			/// <summary>
			/// Returns the value.
			/// </summary>
			public string Value
			{
				get { return this.value; }
			}
		}

		#endregion // NameValuePair

		#region Member Variables

		private ArrayList tuples = new ArrayList();
		private bool isFullyQualified;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates an empty parser.
		/// </summary>
		public RefParser()
		{
		}

		/// <summary>
		/// Creates a copy of another parser.
		/// </summary>
		/// <param name="refParser">The parser to copy.</param>
		public RefParser(RefParser refParser)
		{
			// Only the list is new; the RefTuple objects are shared with the copied parser.
			this.tuples.AddRange(refParser.tuples);
			this.isFullyQualified = refParser.isFullyQualified;
		}

		/// <summary>
		/// Parses the given reference text.
		/// </summary>
		/// <param name="reference">The reference text, without the enclosing brackets.</param>
		/// <exception cref="UltraCalcException">The text is not a valid reference.</exception>
		public RefParser(string reference)
		{
			// A null text is treated as empty; an empty text gives no tuples and is not fully
			// qualified.
			this.Parse(reference == null ? string.Empty : reference.Trim());
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the tuple at the given position.
		/// </summary>
		public RefTuple this[int index]
		{
			get { return (RefTuple)this.tuples[index]; }
		}

		/// <summary>
		/// Returns the number of tuples.
		/// </summary>
		public int TupleCount
		{
			get { return this.tuples.Count; }
		}

		/// <summary>
		/// Returns true if the reference starts with <c>//</c>.
		/// </summary>
		public bool IsFullyQualified
		{
			get { return this.isFullyQualified; }
		}

		/// <summary>
		/// Returns true if the reference is only a root, e.g. <c>//Name</c>.
		/// </summary>
		public bool IsRoot
		{
			get { return this.isFullyQualified && this.tuples.Count == 1; }
		}

		/// <summary>
		/// Returns true if the reference starts with a step to the parent (<c>..</c>).
		/// </summary>
		public bool IsRelative
		{
			get { return this.tuples.Count > 0 && this[0].Type == RefTuple.RefType.NavigationScope; }
		}

		/// <summary>
		/// Returns true if a tuple has a relative index scope.
		/// </summary>
		public bool HasRelativeIndex
		{
			get { return this.HasScope(RefTuple.RefScope.RelativeIndex); }
		}

		/// <summary>
		/// Returns true if a tuple has an absolute index scope.
		/// </summary>
		public bool HasAbsoluteIndex
		{
			get { return this.HasScope(RefTuple.RefScope.Index); }
		}

		/// <summary>
		/// Returns the last tuple, or null if there is none.
		/// </summary>
		public RefTuple LastTuple
		{
			get { return this.tuples.Count == 0 ? null : this[this.tuples.Count - 1]; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns an enumerator over the tuples.
		/// </summary>
		/// <returns>The enumerator.</returns>
		public IEnumerator GetEnumerator()
		{
			return this.tuples.GetEnumerator();
		}

		/// <summary>
		/// Returns the reference text.
		/// </summary>
		/// <returns>The tuples separated by <c>/</c>, with <c>//</c> in front if fully qualified.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			if (this.isFullyQualified)
				sb.Append("//");

			for (int i = 0; i < this.tuples.Count; i++)
			{
				if (i > 0)
					sb.Append('/');

				sb.Append(this[i].ToString());
			}

			return sb.ToString();
		}

		/// <summary>
		/// Escapes the characters that have a meaning in a reference with a backslash.
		/// </summary>
		/// <param name="text">The text to escape.</param>
		/// <param name="isScopeValue">True to also escape <c>,</c> and <c>=</c>, for a value in a <c>(Name=Value)</c> scope.</param>
		/// <returns>The escaped text.</returns>
		public static string EscapeString(string text, bool isScopeValue)
		{
			if (text == null)
				return null;

			StringBuilder sb = new StringBuilder(text.Length);

			foreach (char c in text)
			{
				// Comma and '=' need escaping only inside scope values; for example "A(1)" becomes
				// "A\(1\)", and with isScopeValue "a,b" becomes "a\,b".
				if (c == '\\' || c == '/' || c == '(' || c == ')' || c == '[' || c == ']' || c == '"' || (isScopeValue && (c == ',' || c == '=')))
					sb.Append('\\');

				sb.Append(c);
			}

			return sb.ToString();
		}

		/// <summary>
		/// Parses the text of a <c>(Name=Value,...)</c> scope.
		/// </summary>
		/// <param name="text">The text between the parentheses.</param>
		/// <param name="errorText">Null on success, otherwise a description of the error.</param>
		/// <returns>The pairs, or null on error.</returns>
		public static NameValuePair[] ParseNameValuePairs(string text, out string errorText)
		{
			errorText = null;
			ArrayList pairs = new ArrayList();

			foreach (string part in RefParser.Split(text, ','))
			{
				string[] nameAndValue = RefParser.Split(part, '=');

				// Each part must split into exactly two at an unescaped '=', so "a" and "a=b=c"
				// fail, and so does an empty name; an empty value is allowed.
				if (nameAndValue.Length != 2 || nameAndValue[0].Trim().Length == 0)
				{
					errorText = "Invalid name/value pair: " + part;
					return null;
				}

				string value = RefParser.Unescape(nameAndValue[1].Trim());

				// Surrounding double quotes are removed after unescaping; a single '"' is kept.
				// Because Split ignores commas inside quotes, Name="a,b" gives the value a,b.
				if (value.Length > 1 && value[0] == '"' && value[value.Length - 1] == '"')
					value = value.Substring(1, value.Length - 2);

				pairs.Add(new NameValuePair(RefParser.Unescape(nameAndValue[0].Trim()), value));
			}

			return (NameValuePair[])pairs.ToArray(typeof(NameValuePair));
		}

		#endregion // Methods

		#region Private Methods

		private bool HasScope(RefTuple.RefScope scope)
		{
			foreach (RefTuple tuple in this.tuples)
			{
				if (tuple.Scope == scope)
					return true;
			}

			return false;
		}

		private void Parse(string text)
		{
			if (text.StartsWith("//"))
			{
				this.isFullyQualified = true;
				// The "//" prefix is removed before splitting, otherwise it would yield empty
				// parts and fail as empty names.
				text = text.Substring(2);
			}

			if (text.Length == 0)
				return;

			foreach (string part in RefParser.Split(text, '/'))
				this.tuples.Add(RefParser.ParseTuple(part, this.isFullyQualified && this.tuples.Count == 0));
		}

		private static RefTuple ParseTuple(string text, bool isRoot)
		{
			string scopeText = null;
			int open = RefParser.IndexOfUnescaped(text, '(');

			if (open >= 0)
			{
				int close = RefParser.IndexOfUnescaped(text, ')');

				// The first unescaped ')' must be the last character, so text after the scope
				// ("A(1)B") and a scope holding another unescaped ')' are rejected.
				if (close != text.Length - 1 || close < open)
					throw new UltraCalcException("Invalid reference scope: " + text);

				scopeText = text.Substring(open + 1, close - open - 1);
				text = text.Substring(0, open);
			}

			// The name is unescaped only after the scope is cut off, so escaped parentheses stay
			// part of the name.
			string name = RefParser.Unescape(text.Trim());

			// An empty name, as from "a//b" or a trailing '/', throws.
			if (name.Length == 0)
				throw new UltraCalcException("Empty name in reference.");

			return new RefTuple(name, scopeText, isRoot);
		}

		private static int IndexOfUnescaped(string text, char c)
		{
			for (int i = 0; i < text.Length; i++)
			{
				// The character after a backslash is skipped, so "\(" is never taken for a scope.
				if (text[i] == '\\')
					i++;
				else if (text[i] == c)
					return i;
			}

			return -1;
		}

		// Splits at the unescaped separators outside parentheses and quotes; the parts stay escaped.
		private static string[] Split(string text, char separator)
		{
			ArrayList parts = new ArrayList();
			int depth = 0;
			bool inQuotes = false;
			int start = 0;

			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];

				// Escaped characters, quoted text and text inside parentheses never split, so the
				// '/' in "A(Name=a/b)" stays within one tuple.
				if (c == '\\')
					i++;
				else if (c == '"')
					inQuotes = !inQuotes;
				else if (!inQuotes && c == '(')
					depth++;
				else if (!inQuotes && c == ')')
					depth--;
				else if (!inQuotes && depth == 0 && c == separator)
				{
					parts.Add(text.Substring(start, i - start));
					start = i + 1;
				}
			}

			// The last part is always added, so an empty text gives one empty part and a trailing
			// separator gives an empty last part.
			parts.Add(text.Substring(start));

			return (string[])parts.ToArray(typeof(string));
		}

		private static string Unescape(string text)
		{
			if (text.IndexOf('\\') < 0)
				return text;

			StringBuilder sb = new StringBuilder(text.Length);

			for (int i = 0; i < text.Length; i++)
			{
				// A backslash at the very end has nothing to escape and is kept.
				if (text[i] == '\\' && i + 1 < text.Length)
					i++;

				sb.Append(text[i]);
			}

			return sb.ToString();
		}

		#endregion // Private Methods
	}

	#endregion // RefParser
}
