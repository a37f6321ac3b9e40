using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace TordaRia.Obvotra
{
    /// <summary>
    /// Keeps Enter in step with Tab and routes arrow keys through explicit grid actions, so that
    /// moving off a cell commits the edit and the new cell opens for editing.
    /// </summary>
    public class GridKeyHandler
    {
        private UltraGrid _grid;
        /// <summary>
        /// Treats the grid as editable. Use the other overload to leave the click action unchanged.
        /// </summary>
        public GridKeyHandler(UltraGrid grid, bool makeEnterKeyWorkLikeTabKey)
            : this(grid, makeEnterKeyWorkLikeTabKey, true)
        {
        }
        public GridKeyHandler(UltraGrid grid, bool makeEnterKeyWorkLikeTabKey, bool gridEditable)
        {
            _grid = grid;
            // When not editable, CellClickAction keeps whatever the grid already had, and the
            // arrow handling below then depends on whether that is RowSelect.
            if (gridEditable)
            {
                _grid.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            }
            if (makeEnterKeyWorkLikeTabKey)
            {
                MakeEnterKeyWorkLikeTabKey();
            }
        }

        private void MakeEnterKeyWorkLikeTabKey()
        {
            foreach (GridKeyActionMapping mapping in _grid.KeyActionMappings)
            {
                if (mapping.KeyCode == Keys.Tab)
                {
                    // Copies every Tab mapping, including its state and modifier-key conditions,
                    // so Enter (and Shift+Enter, if a Shift+Tab mapping exists) does what Tab does
                    // in each grid state.
                    GridKeyActionMapping newMapping = new GridKeyActionMapping(
                        Keys.Enter, // key code
                        mapping.ActionCode,
                        mapping.StateDisallowed,
                        mapping.StateRequired,
                        mapping.SpecialKeysDisallowed,
                        mapping.SpecialKeysRequired);
                    _grid.KeyActionMappings.Add(newMapping);
                }
            }
        }

        /// <summary>
        /// Only the four arrow keys are acted on. Other keys fall through with Handled left false.
        /// </summary>
        public void HandleKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Painting is suspended while several actions run in a row. The finally block
                // always calls EndUpdate, so a throwing action cannot leave the grid frozen.
                _grid.BeginUpdate();
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        // If we're in edit mode, commit the changes so that arrowing off the cell doesn't just
                        // cancel out the edit operation
                        _grid.PerformAction(UltraGridAction.ExitEditMode);

                        // check to see if we're in select mode or in edit mode
                        // if we're in select mode we have to manually select the previous row,
                        // otherwise the Pre-defined action will select the current row
                        if (_grid.DisplayLayout.Override.CellClickAction == CellClickAction.RowSelect)
                        {
                            _grid.PerformAction(UltraGridAction.AboveCell);
                        }
                        else
                        {
                            _grid.PerformAction(UltraGridAction.PrevRow);
                        }
                        // Marks the key as consumed so the move just performed is not followed by
                        // the grid's own arrow movement. EnterEditMode then reopens editing on the
                        // new position.
                        e.Handled = true;
                        _grid.PerformAction(UltraGridAction.EnterEditMode);
                        break;
                    case Keys.Down:
                        // If we're in edit mode, commit the changes so that arrowing off the cell doesn't just
                        // cancel out the edit operation
                        _grid.PerformAction(UltraGridAction.ExitEditMode);

                        // check to see if we're in select mode or in edit mode
                        // if we're in select mode we have to manually select the next row,
                        // otherwise the Pre-defined action will select the current row
                        if (_grid.DisplayLayout.Override.CellClickAction == CellClickAction.RowSelect)
                        {
                            _grid.PerformAction(UltraGridAction.BelowCell);
                        }
                        else
                        {
                            _grid.PerformAction(UltraGridAction.NextRow);
                        }
                        e.Handled = true;
                        _grid.PerformAction(UltraGridAction.EnterEditMode);
                        break;
                    // In RowSelect mode, Right moves down a row, the same as Down.
                    case Keys.Right:
                        // If we're in edit mode, commit the changes so that arrowing off the cell doesn't just
                        // cancel out the edit operation
                        _grid.PerformAction(UltraGridAction.ExitEditMode);
                        // check to see if we're in select mode or in edit mode
                        // if we're in select mode we have to manually select the next row,
                        // otherwise the Pre-defined action will select the current row
                        if (_grid.DisplayLayout.Override.CellClickAction == CellClickAction.RowSelect)
                        {
                            _grid.PerformAction(UltraGridAction.BelowCell);
                        }
                        else
                        {
                            _grid.PerformAction(UltraGridAction.NextCell);
                        }
                        e.Handled = true;
                        _grid.PerformAction(UltraGridAction.EnterEditMode);
                        break;
                    // In RowSelect mode, Left moves up a row, the same as Up.
                    case Keys.Left:
                        // If we're in edit mode, commit the changes so that arrowing off the cell doesn't just
                        // cancel out the edit operation
                        _grid.PerformAction(UltraGridAction.ExitEditMode);
                        // check to see if we're in select mode or in edit mode
                        // if we're in select mode we have to manually select the previous row,
                        // otherwise the Pre-defined action will select the current row
                        if (_grid.DisplayLayout.Override.CellClickAction == CellClickAction.RowSelect)
                        {
                            _grid.PerformAction(UltraGridAction.AboveCell);
                        }
                        else
                        {
                            _grid.PerformAction(UltraGridAction.PrevCell);
                        }
                        e.Handled = true;
                        _grid.PerformAction(UltraGridAction.EnterEditMode);
                        break;
                }
            }
            finally
            {
                _grid.EndUpdate();
            }
        }
    }


}
