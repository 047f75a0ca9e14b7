/*
 * Rule that fails on null and, when T is string, on empty or whitespace text; any other non-null
 * value passes.
 */
using Prism.Mvvm;

namespace WelveFen.RALSAVO.Validations
{
    public class IsRequiredRule<T> : IValidationRule<T>
    {
        public bool Check(T value)
        {
            if (value == null)
            {
                return false;
            }

            return typeof(T) != typeof(string) || !string.IsNullOrWhiteSpace(value as string);
        }

        public string ErrorMessage { get; set; } = "Field is required";

    }
}
