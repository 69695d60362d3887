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
    public enum CHECKBOX_STATE { CHECKED, INTERMEDIATE, UNCHECKED };
}
