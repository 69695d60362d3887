/*
 * Pairs an integer index with a CHECKBOX_STATE value; the constructor sets both, and both stay
 * writable afterward.
 */
using MVVM_Framework;
using System;

namespace TemplateView.MathOperation
{
    public class ExpressionCheckedData
    {
        public int Index { get; set; }
        public CHECKBOX_STATE CurrentState { get; set; }


        public ExpressionCheckedData(int index, CHECKBOX_STATE currentState )
        {
            Index = index;
            CurrentState = currentState;
        }
    }
}
