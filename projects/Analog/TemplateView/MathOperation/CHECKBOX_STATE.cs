using Analog.DataClass;
using TemplateView.Filter;
using MVVM_Framework;
using System.Collections.Concurrent;
using static TemplateView.MathOperation.MathOperationViewModel;

namespace TemplateView.MathOperation
{
    /// <summary>
    /// Three-state checkbox values.
    /// </summary>
    // DEFAULT: no box set yet; INDETERMINATE: the ADPD4x00 view's name of INTERMEDIATE.
    public enum CHECKBOX_STATE { CHECKED, INTERMEDIATE, UNCHECKED, DEFAULT, INDETERMINATE = INTERMEDIATE };
}
