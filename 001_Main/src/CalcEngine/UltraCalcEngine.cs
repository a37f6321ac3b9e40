using System;
using System.Collections;
using System.Reflection;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcEngine

	/// <summary>
	/// The calculation network: the formulas, the references they read, and which of them are dirty.
	/// <para>A formula depends on another if one of the references it reads contains, or is contained in,
	/// the other's base reference (e.g. a column and one of its cells). When a value or the structure
	/// changes, the formulas reading what changed become dirty, and so do, in turn, the formulas reading
	/// their base references. <see cref="Recalc"/> calculates the dirty formulas in dependency order; a
	/// formula whose base reference is enumerable (a column) is evaluated once for each of its references
	/// (the cells), resolving the references it reads relative to each of them. Formulas that depend on
	/// each other in a circle are not calculated; <see cref="Circularity"/> is raised for each of them.</para>
	/// </summary>
	public class UltraCalcEngine
	{
		#region CalculationReference

		// The base reference of a formula calculated once by CalculateFormula: names are resolved through the manager.
		private class CalculationReference : IUltraCalcReference
		{
			/// <summary>
			/// Not enumerable and without a value, so Evaluate runs once against it and any value
			/// written to it is dropped.
			/// </summary>
			private IUltraCalcManager calcManager;

			internal CalculationReference(IUltraCalcManager calcManager)
			{
				this.calcManager = calcManager;
			}

			public string AbsoluteName
			{
				get { return string.Empty; }
			}

			public object Context
			{
				get { return null; }
			}

			public UltraCalcValue Value
			{
				get { return null; }
				set { }
			}

			public IUltraCalcFormula Formula
			{
				get { return null; }
			}

			public bool IsEnumerable
			{
				get { return false; }
			}

			public IUltraCalcReferenceCollection References
			{
				// A new empty collection on every call.
				get { return new RefBase.ReferenceCollection(null); }
			}

			public IUltraCalcReference CreateReference(string referenceString)
			{
				IUltraCalcReference reference = this.calcManager.GetReference(referenceString);

				// An unknown name becomes an error reference instead of null, so the formula
				// evaluates to an error rather than failing.
				if (reference == null)
					return new UltraCalcReferenceError(referenceString, "Could not find Reference");

				return reference;
			}
		}

		#endregion // CalculationReference

		#region Member Variables

		private UltraCalcFunctionFactory functionFactory = new UltraCalcFunctionFactory();

		// All formulas, in the order they were added, and the dirty ones in the order they became dirty.
		private ArrayList formulas = new ArrayList();
		/// <summary>
		/// dirtyTable holds the same formulas as dirtyFormulas for fast lookup; DirtyFormula and
		/// SetClean always change both together.
		/// </summary>
		private ArrayList dirtyFormulas = new ArrayList();
		private Hashtable dirtyTable = new Hashtable();

		private bool enableMarkedColumns = true;

		// True while a recalculation pass has not yet finished; always dirty formulas are dirtied when a pass begins.
		private bool passInProgress;

		// Notifications received while processing is suspended or while another one is being processed.
		private int suspendCount;
		/// <summary>
		/// Stops ProcessPendingNotifications from nesting when a handler raises another
		/// notification.
		/// </summary>
		private bool processingNotification;
		private ArrayList pendingNotifications = new ArrayList();

		#endregion // Member Variables

		#region Events

		/// <summary>
		/// Occurs for each formula found to depend on itself through other formulas; the reference is its base reference.
		/// </summary>
		public event UltraCalcReferenceEventHandler Circularity;

		/// <summary>
		/// Occurs when a formula becomes dirty; the reference is its base reference.
		/// </summary>
		public event UltraCalcReferenceEventHandler DirtyValue;

		/// <summary>
		/// Occurs after a formula was calculated; the reference is its base reference.
		/// </summary>
		public event UltraCalcReferenceEventHandler RecalcValue;

		#endregion // Events

		#region Properties

		/// <summary>
		/// Returns the functions formulas can call.
		/// </summary>
		public UltraCalcFunctionFactory FunctionFactory
		{
			get { return this.functionFactory; }
		}

		/// <summary>
		/// Gets or sets whether the formula of an enumerable reference (a column) that no other formula reads is
		/// calculated for the visible items only (<see cref="RefBase.RecalcDeferred"/>); the others are calculated
		/// when they become visible.
		/// </summary>
		public bool EnableMarkedColumns
		{
			get { return this.enableMarkedColumns; }
			set
			{
				// Only a real change rescans; formulas that stop being deferred become dirty.
				if (this.enableMarkedColumns != value)
				{
					this.enableMarkedColumns = value;
					this.UpdateDeferredReferences();
				}
			}
		}

		/// <summary>
		/// Returns true while notifications are suspended.
		/// </summary>
		public bool IsNotificationProcessingSuspended
		{
			get { return this.suspendCount > 0; }
		}

		#endregion // Properties

		#region Functions

		/// <summary>
		/// Adds a user-defined function.
		/// </summary>
		/// <param name="function">The function.</param>
		/// <returns>True if it was added; false if its name is invalid or already used.</returns>
		public bool AddFunction(UltraCalcFunction function)
		{
			return this.functionFactory.AddFunction(function);
		}

		/// <summary>
		/// Adds the functions of an assembly.
		/// </summary>
		/// <param name="assembly">The assembly.</param>
		/// <returns>True if at least one function was added.</returns>
		public bool AddFunctionLibrary(Assembly assembly)
		{
			return this.functionFactory.AddFunctionLibrary(assembly);
		}

		#endregion // Functions

		#region Formulas

		/// <summary>
		/// Adds a compiled formula to the network; it becomes dirty, and so do the formulas reading its base reference.
		/// </summary>
		/// <param name="formula">A formula compiled as an <see cref="UltraCalcFormula"/>.</param>
		public void AddFormula(IUltraCalcFormula formula)
		{
			// Throws for null and for a formula that is not an UltraCalcFormula.
			UltraCalcFormula f = UltraCalcEngine.GetFormula(formula);

			// Adding the same formula again does nothing.
			if (this.formulas.Contains(f))
				return;

			this.formulas.Add(f);
			// Dirtied before deferral is updated; the update may dirty more, e.g. a column formula
			// this one now reads, which stops being deferred.
			this.DirtyFormula(f);
			this.UpdateDeferredReferences();
		}

		/// <summary>
		/// Removes a formula from the network; the formulas reading its base reference become dirty.
		/// </summary>
		/// <param name="formula">The formula.</param>
		public void DeleteFormula(IUltraCalcFormula formula)
		{
			UltraCalcFormula f = UltraCalcEngine.GetFormula(formula);

			if (!this.formulas.Contains(f))
				return;

			// Removed first, so DirtyReaders no longer sees it and needs no formula to skip.
			this.RemoveFormula(f);
			this.DirtyReaders(f.BaseReference, null);
			this.UpdateDeferredReferences();
		}

		/// <summary>
		/// Compiles and evaluates a formula once, resolving its references through the manager.
		/// </summary>
		/// <param name="calcManager">The manager whose references the formula reads.</param>
		/// <param name="formula">The formula text.</param>
		/// <returns>The result; a #VALUE! error carrying the message if the formula has a syntax error.</returns>
		public UltraCalcValue CalculateFormula(IUltraCalcManager calcManager, string formula)
		{
			CalculationReference baseReference = new CalculationReference(calcManager);
			UltraCalcFormula f = new UltraCalcFormula(baseReference, formula, this.functionFactory);

			// A syntax error comes back as a #VALUE! result instead of an exception.
			if (f.HasSyntaxError)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value, f.SyntaxError));

			return f.Evaluate(baseReference);
		}

		/// <summary>
		/// Makes every formula dirty.
		/// </summary>
		public void DirtyAllFormulas()
		{
			// A copy is iterated because DirtyValue handlers run inside the loop and may add or
			// delete formulas, and changing an ArrayList while enumerating it throws. The other
			// copies in this class have the same reason.
			foreach (UltraCalcFormula f in (ArrayList)this.formulas.Clone())
				this.DirtyFormula(f);
		}

		#endregion // Formulas

		#region Notifications

		/// <summary>
		/// Notifies the engine that the value of a reference changed: the formulas reading it become dirty.
		/// </summary>
		/// <param name="reference">The reference whose value changed.</param>
		public void NotifyValueChanged(IUltraCalcReference reference)
		{
			this.NotifyTopologicalChange(reference, ReferenceActionCode.NA);
		}

		/// <summary>
		/// Notifies the engine of a change of the network (<see cref="ReferenceActionCode.NA"/> stands for a value change).
		/// </summary>
		/// <param name="reference">The reference that was created, removed or changed.</param>
		/// <param name="action">What happened.</param>
		internal void NotifyTopologicalChange(IUltraCalcReference reference, ReferenceActionCode action)
		{
			// Queued even while another notification is processed, so one raised from a handler
			// runs after the current one, in order, not nested inside it.
			this.pendingNotifications.Add(new TopologicalChangeEventArgs(reference, action));
			this.ProcessPendingNotifications();
		}

		/// <summary>
		/// Suspends the processing of notifications; they are processed when it is resumed.
		/// </summary>
		public void SuspendNotificationProcessing()
		{
			this.suspendCount++;
		}

		/// <summary>
		/// Resumes the processing of notifications and processes those received meanwhile.
		/// </summary>
		/// <param name="dirtyAllFormulas">True to make every formula dirty as well.</param>
		public void ResumeNotificationProcessing(bool dirtyAllFormulas)
		{
			// The count never drops below zero; an unmatched resume leaves it at zero.
			if (this.suspendCount > 0)
				this.suspendCount--;

			// Only the outermost resume processes the queue.
			if (this.suspendCount > 0)
				return;

			// Queued notifications are processed before every formula is dirtied.
			this.ProcessPendingNotifications();

			if (dirtyAllFormulas)
				this.DirtyAllFormulas();
		}

		/// <summary>
		/// Performs an action; <see cref="UltraCalcAction.Recalc"/> recalculates for the number of ticks given as data.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <param name="data">The data of the action.</param>
		/// <returns>The result of the action.</returns>
		public object PerformActionPartial(UltraCalcAction action, object data)
		{
			if (action == UltraCalcAction.Recalc)
				return this.Recalc(Convert.ToInt64(data));

			return null;
		}

		// Processes the pending notifications unless processing is suspended or already under way.
		private void ProcessPendingNotifications()
		{
			// When already processing, the outer loop below picks up what was just queued.
			if (this.suspendCount > 0 || this.processingNotification)
				return;

			this.processingNotification = true;

			try
			{
				while (this.pendingNotifications.Count > 0)
				{
					// First in, first out. Each is removed before it is processed, so if
					// processing throws, the rest stay queued until the next notification or
					// resume, and finally clears the flag.
					TopologicalChangeEventArgs e = (TopologicalChangeEventArgs)this.pendingNotifications[0];
					this.pendingNotifications.RemoveAt(0);
					this.OnTopologicalChange(this, e);
				}
			}
			finally
			{
				this.processingNotification = false;
			}
		}

		// Processes one notification.
		private void OnTopologicalChange(object sender, TopologicalChangeEventArgs e)
		{
			IUltraCalcReference reference = e.Reference;

			switch (e.Action)
			{
				case ReferenceActionCode.NA:
					this.DirtyReaders(reference, null);
					break;

				case ReferenceActionCode.Create:
					// References that could not be resolved before may name the new reference now.
					foreach (UltraCalcFormula f in (ArrayList)this.formulas.Clone())
					{
						foreach (UltraCalcFormulaToken token in f.Tokens)
						{
							// Only error tokens are retried; Resolve returning true means the name
							// now resolves. A formula with several such tokens is dirtied once,
							// since DirtyFormula ignores formulas already dirty.
							if (token.Reference is UltraCalcReferenceError && token.Resolve(f.BaseReference))
								this.DirtyFormula(f);
						}
					}

					this.UpdateDeferredReferences();
					break;

				case ReferenceActionCode.Remove:
					foreach (UltraCalcFormula f in (ArrayList)this.formulas.Clone())
					{
						// A formula computing the removed reference is dropped altogether, so its
						// tokens need no checking.
						if (UltraCalcEngine.IsSameReference(f.BaseReference, reference))
						{
							this.RemoveFormula(f);
							continue;
						}

						foreach (UltraCalcFormulaToken token in f.Tokens)
						{
							if (token.IsReference && UltraCalcEngine.Contains(reference, token.Reference))
							{
								// The original text is kept so the Create case above can resolve
								// the token again when a reference of that name is created.
								token.Reference = new UltraCalcReferenceError(token.ReferenceText, "The reference was removed.");
								this.DirtyFormula(f);
							}
						}
					}

					this.UpdateDeferredReferences();
					break;

				default:
					// Insert, Delete, Resync, Sort, Visible: the formulas reading or computing the reference are dirty.
					this.DirtyRelated(reference);
					break;
			}
		}

		#endregion // Notifications

		#region Recalc

		/// <summary>
		/// Calculates the dirty formulas in dependency order.
		/// </summary>
		/// <param name="ticks">The time to spend, in 100-nanosecond ticks (at least one formula is calculated), or -1 to run to completion.</param>
		/// <returns>True if formulas are still dirty.</returns>
		public bool Recalc(long ticks)
		{
			// DateTime ticks are 100 nanoseconds, the unit of the ticks argument; 10,000 ticks
			// make one millisecond.
			long start = DateTime.Now.Ticks;
			bool first = true;

			// Always dirty formulas are added once per pass, not on each time-sliced call, so a
			// pass split over several calls still ends. When nothing is dirty they are not
			// calculated.
			if (!this.passInProgress && this.dirtyFormulas.Count > 0)
			{
				this.passInProgress = true;

				foreach (UltraCalcFormula f in (ArrayList)this.formulas.Clone())
				{
					if (f.IsAlwaysDirty)
						this.DirtyFormula(f);
				}
			}

			while (this.dirtyFormulas.Count > 0)
			{
				// The first formula is never timed out, so each call makes progress even with 0
				// ticks; any negative value runs to completion.
				if (!first && ticks >= 0 && DateTime.Now.Ticks - start > ticks)
					return true;

				first = false;

				UltraCalcFormula f = this.GetNextFormula();

				// Null means every dirty formula waits on a dirty formula or on itself;
				// BreakCircularity takes at least one out, so the loop moves on.
				if (f == null)
					this.BreakCircularity();
				else
					this.Calculate(f);
			}

			// Reached only with nothing dirty; a call that returns early keeps the pass open.
			this.passInProgress = false;

			return false;
		}

		/// <summary>
		/// Returns whether a formula computing the reference, or part of it, is dirty.
		/// </summary>
		/// <param name="reference">The reference.</param>
		/// <param name="wait">True to recalculate to completion first.</param>
		/// <returns>True if the reference is dirty.</returns>
		public bool IsDirty(IUltraCalcReference reference, bool wait)
		{
			if (wait)
				this.Recalc(-1);

			foreach (UltraCalcFormula f in this.dirtyFormulas)
			{
				if (UltraCalcEngine.IsRelated(f.BaseReference, reference))
					return true;
			}

			return false;
		}

		// Returns the first dirty formula that depends on no other dirty formula nor circularly on itself, or null.
		private UltraCalcFormula GetNextFormula()
		{
			// The first ready formula in dirty order wins. Every pair of dirty formulas may be
			// compared, so a call can cost the square of their number in token scans.
			foreach (UltraCalcFormula f in this.dirtyFormulas)
			{
				// A formula reading itself is not ready, except through a relative row of its own
				// column (see DependsOn).
				bool ready = !this.DependsOn(f, f);

				for (int i = 0; ready && i < this.dirtyFormulas.Count; i++)
				{
					UltraCalcFormula other = (UltraCalcFormula)this.dirtyFormulas[i];

					if (other != f && this.DependsOn(f, other))
						ready = false;
				}

				if (ready)
					return f;
			}

			return null;
		}

		// Finds a circle among the dirty formulas, raises Circularity for each formula in it and takes them out of the dirty ones.
		private void BreakCircularity()
		{
			ArrayList path = new ArrayList();
			// Since no formula was ready, each dirty formula depends on itself or on another dirty
			// formula, so the walk below always has a next step and must come back to a formula
			// already on the path.
			UltraCalcFormula current = (UltraCalcFormula)this.dirtyFormulas[0];

			while (!path.Contains(current))
			{
				path.Add(current);

				UltraCalcFormula next = current;

				// A formula reading itself is a circle of one: next stays current.
				if (!this.DependsOn(current, current))
				{
					foreach (UltraCalcFormula other in this.dirtyFormulas)
					{
						if (other != current && this.DependsOn(current, other))
						{
							next = other;
							break;
						}
					}
				}

				current = next;
			}

			// The circle is the path from the repeated formula on: path A, B, C with current B
			// gives B, C. Formulas before it, here A, stay dirty.
			ArrayList circle = path.GetRange(path.IndexOf(current), path.Count - path.IndexOf(current));

			// All are cleaned before any event is raised, so a handler that dirties one again gets
			// it back as dirty.
			foreach (UltraCalcFormula f in circle)
				this.SetClean(f);

			foreach (UltraCalcFormula f in circle)
			{
				if (this.Circularity != null)
					this.Circularity(this, new UltraCalcReferenceEventArgs(f.BaseReference));
			}
		}

		// Evaluates a formula and stores the result in its base reference, or, for an enumerable base reference, in each of its references.
		private void Calculate(UltraCalcFormula f)
		{
			// Cleaned before evaluation, so anything that dirties it while values are written
			// keeps it dirty for another round.
			this.SetClean(f);

			IUltraCalcReference baseReference = f.BaseReference;

			if (baseReference.IsEnumerable)
			{
				// Copied so the order can be reversed and the collection is not enumerated while
				// item values are set.
				ArrayList items = new ArrayList();

				foreach (IUltraCalcReference item in baseReference.References)
					items.Add(item);

				// A formula reading its own column at a following row (Column(+1)) is calculated from the last row up.
				if (this.GetRowIterationType(f) == RowIterationType.Backward)
					items.Reverse();

				// Each item is the base of its own evaluation, so relative references resolve per
				// row.
				foreach (IUltraCalcReference item in items)
					item.Value = f.Evaluate(item);
			}
			else
				baseReference.Value = f.Evaluate(baseReference);

			if (this.RecalcValue != null)
				this.RecalcValue(this, new UltraCalcReferenceEventArgs(baseReference));
		}

		// Forward if the formula reads its own column at preceding rows only, Backward if at following rows only.
		private RowIterationType GetRowIterationType(UltraCalcFormula f)
		{
			RowIterationType type = RowIterationType.Any;

			foreach (UltraCalcFormulaToken token in f.Tokens)
			{
				RefBase reference = token.Reference as RefBase;

				// Only relative-row tokens reading the formula's own column decide the order.
				if (!token.IsRelativeRow || reference == null || !UltraCalcEngine.IsRelated(reference, f.BaseReference))
					continue;

				RefTuple tuple = reference.ParsedReference.LastTuple;
				// A positive offset reads a following row, which must be calculated first:
				// Column(+1) runs from the last row up, Column(-1) or an offset of 0 from the
				// first row down.
				RowIterationType tokenType = tuple.ScopeIndex > 0 ? RowIterationType.Backward : RowIterationType.Forward;

				// Mixed offsets, e.g. Column(-1) and Column(+1), give Any, which keeps the
				// collection order.
				if (type == RowIterationType.Any)
					type = tokenType;
				else if (type != tokenType)
					return RowIterationType.Any;
			}

			return type;
		}

		#endregion // Recalc

		#region Dependencies

		// Returns true if formula f reads the base reference of formula other. A formula of an enumerable reference
		// reading its own reference at a relative row (Column(-1)) does not depend on itself.
		private bool DependsOn(UltraCalcFormula f, UltraCalcFormula other)
		{
			foreach (UltraCalcFormulaToken token in f.Tokens)
			{
				// Related in either direction: a formula reading a column depends on one computing
				// a cell of it, and one reading a cell depends on the column's formula.
				if (!token.IsReference || !UltraCalcEngine.IsRelated(token.Reference, other.BaseReference))
					continue;

				// The exemption covers only the formula's own base; a relative row of another
				// formula's column is still a dependency.
				if (f == other && f.BaseReference.IsEnumerable && token.IsRelativeRow)
					continue;

				return true;
			}

			return false;
		}

		// Makes a formula dirty, and the formulas reading its base reference.
		private void DirtyFormula(UltraCalcFormula f)
		{
			// An already dirty formula ends the recursion, so formulas reading each other in a
			// circle do not loop forever.
			if (this.dirtyTable.ContainsKey(f))
				return;

			// Recorded before the event and the recursion so any re-entrant call sees it as dirty.
			this.dirtyTable[f] = f;
			this.dirtyFormulas.Add(f);

			if (this.DirtyValue != null)
				this.DirtyValue(this, new UltraCalcReferenceEventArgs(f.BaseReference));

			this.DirtyReaders(f.BaseReference, f);
		}

		// Makes dirty the formulas (other than except) that read a reference related to the given one.
		private void DirtyReaders(IUltraCalcReference reference, UltraCalcFormula except)
		{
			foreach (UltraCalcFormula f in (ArrayList)this.formulas.Clone())
			{
				// A formula already dirty needs nothing more; its own readers were dirtied when it
				// became dirty.
				if (f == except || this.dirtyTable.ContainsKey(f))
					continue;

				foreach (UltraCalcFormulaToken token in f.Tokens)
				{
					if (token.IsReference && UltraCalcEngine.IsRelated(token.Reference, reference))
					{
						this.DirtyFormula(f);
						// One matching token is enough.
						break;
					}
				}
			}
		}

		// Makes dirty the formulas whose base reference, or a reference they read, is related to the given one.
		private void DirtyRelated(IUltraCalcReference reference)
		{
			foreach (UltraCalcFormula f in (ArrayList)this.formulas.Clone())
			{
				// E.g. rows inserted into a column: the column's own formula must run for the new
				// cells.
				if (UltraCalcEngine.IsRelated(f.BaseReference, reference))
					this.DirtyFormula(f);
			}

			this.DirtyReaders(reference, null);
		}

		private void SetClean(UltraCalcFormula f)
		{
			// Does nothing if the formula is not dirty.
			if (this.dirtyTable.ContainsKey(f))
			{
				this.dirtyTable.Remove(f);
				this.dirtyFormulas.Remove(f);
			}
		}

		private void RemoveFormula(UltraCalcFormula f)
		{
			this.SetClean(f);
			this.formulas.Remove(f);

			RefBase baseReference = f.BaseReference as RefBase;

			// A removed formula no longer leaves its reference deferred.
			if (baseReference != null)
				baseReference.recalcDeferred = false;
		}

		// Defers the formulas of enumerable references that no other formula reads, if EnableMarkedColumns is set;
		// a formula that stops being deferred becomes dirty so that all its items are calculated.
		private void UpdateDeferredReferences()
		{
			foreach (UltraCalcFormula f in (ArrayList)this.formulas.Clone())
			{
				RefBase baseReference = f.BaseReference as RefBase;

				if (baseReference == null || !baseReference.IsEnumerable)
					continue;

				// With EnableMarkedColumns off nothing is deferred.
				bool deferred = this.enableMarkedColumns;

				foreach (UltraCalcFormula other in this.formulas)
				{
					// Any other formula reading this base keeps it undeferred; the formula reading
					// its own column does not count.
					if (deferred && other != f && this.DependsOn(other, f))
						deferred = false;
				}

				// Only a change acts: becoming undeferred dirties the formula so its hidden items
				// get calculated; becoming deferred dirties nothing.
				if (baseReference.recalcDeferred != deferred)
				{
					baseReference.recalcDeferred = deferred;

					if (!deferred)
						this.DirtyFormula(f);
				}
			}
		}

		#endregion // Dependencies

		#region Static Helpers

		private static UltraCalcFormula GetFormula(IUltraCalcFormula formula)
		{
			if (formula == null)
				throw new ArgumentNullException("formula");

			UltraCalcFormula f = formula as UltraCalcFormula;

			if (f == null)
				throw new ArgumentException("The formula was not compiled by this engine.", "formula");

			return f;
		}

		private static IUltraCalcReference Unwrap(IUltraCalcReference reference)
		{
			RefUnAnchored unAnchored = reference as RefUnAnchored;

			// One level is enough because the RefUnAnchored constructor never wraps a wrapper.
			return unAnchored == null ? reference : unAnchored.WrappedReference;
		}

		private static bool IsSameReference(IUltraCalcReference x, IUltraCalcReference y)
		{
			x = UltraCalcEngine.Unwrap(x);
			y = UltraCalcEngine.Unwrap(y);

			// A null first argument is never the same, even when the second is null too.
			return x != null && x.Equals(y);
		}

		// Returns true if container is, or contains, reference.
		private static bool Contains(IUltraCalcReference container, IUltraCalcReference reference)
		{
			// Error references are never related to anything, so they never make a formula dirty
			// and are not replaced again on removal.
			if (container == null || reference == null || container is UltraCalcReferenceError || reference is UltraCalcReferenceError)
				return false;

			if (UltraCalcEngine.IsSameReference(container, reference))
				return true;

			try
			{
				RefBase containerBase = container as RefBase;

				if (containerBase != null)
					return containerBase.ContainsReference(reference);

				// Other references match by absolute name, ignoring case with the current culture.
				return string.Compare(container.AbsoluteName, reference.AbsoluteName, true) == 0;
			}
			catch (Exception)
			{
				// A reference being removed may no longer answer; count it as related.
				return true;
			}
		}

		// Returns true if either reference contains the other.
		private static bool IsRelated(IUltraCalcReference x, IUltraCalcReference y)
		{
			// Symmetric: either reference may be the container.
			return UltraCalcEngine.Contains(x, y) || UltraCalcEngine.Contains(y, x);
		}

		#endregion // Static Helpers
	}

	#endregion // UltraCalcEngine
}
