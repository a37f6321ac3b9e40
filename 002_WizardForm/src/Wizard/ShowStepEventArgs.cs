/*
 * Passes a step's StepDirection to event handlers. The direction is set once in the constructor
 * and can only be read.
 */
using System;

namespace TordaRia.Wizard
{
    public class ShowStepEventArgs : EventArgs
    {
        private StepDirection direction;

        public ShowStepEventArgs(StepDirection direction)
        {
            this.direction = direction;
        }

        public StepDirection Direction
        {
            get { return direction; }
        }
    }
}
