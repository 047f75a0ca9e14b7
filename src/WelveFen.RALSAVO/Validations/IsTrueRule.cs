using System;

namespace WelveFen.RALSAVO.Validations
{
    /// <summary>
    /// validates false or true based on Func
    /// </summary>
    public class IsTrueRule : IValidationRule<object>
    {

        /// <summary>
        /// Must be set before Check runs; the value passed to Check is ignored.
        /// </summary>
        public Func<bool> CheckFunc { get; set; }

        /// <summary>
        /// Checks if Func.bool == true
        /// </summary>
        public bool Check(object value)
        {
            if ( CheckFunc == null)
            {
                // A missing function throws, not fails, so Validate callers see an exception.
                throw new ArgumentNullException(nameof(CheckFunc));
            }
            return CheckFunc.Invoke();
        }

        public string ErrorMessage { get; set; } = "Field Error";

    }
}
