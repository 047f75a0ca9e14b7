/*
 * Rule that passes only for a decimal that is present and strictly positive: null and 0 fail, and
 * 0.01 passes.
 */
namespace WelveFen.RALSAVO.Validations
{
    public class IsDecimalRequired : IValidationRule<decimal?>
    {
        private string _errorMessage;
        public string FieldName { get; set; }
        public string ErrorMessage
        {
            // With no custom message set, a FieldName of Amount gives "Amount must be greater than
            // zero (0)."
            get { return string.IsNullOrEmpty(_errorMessage) ? $"{FieldName ?? string.Empty} must be greater than zero (0)." : _errorMessage; }
            set { _errorMessage = value; }
        }

        public bool Check(decimal? value)
        {
            if (!value.HasValue)
            {
                return false;
            }

            if(value.Value <= 0)
            {
                return false;
            }

            return true;
        }
    }
}
