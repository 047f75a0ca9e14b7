/*
 * Holds a list of rules that take no input value and turns their results into bindable error
 * state. Validate runs every rule in list order, collects the messages of the failing ones, and
 * sets Errors, HasErrors, IsValid and FirstError from them. ClearErrors resets those same four to
 * the valid state. Changing Enabled runs ClearErrors, and while disabled, Validate leaves all
 * state alone and returns the last IsValid.
 */
using System.Collections.Generic;
using System.Linq;

using Prism.Mvvm;

namespace WelveFen.RALSAVO.Validations
{
    public class CustomValidatableObject : BindableBase, IValidatableObject, IIsValid
    {
        private readonly List<IValidationRule<object>> _validations;
        private List<string> _errors;
        private bool _isValid;
        private bool _hasErrors;
        private bool _enabled;
        private string _firstError;

        #region Properties
        public List<IValidationRule<object>> Validations
        {
            get { return _validations; }
        }

        public List<string> Errors
        {
            get { return _errors; }
            set { SetProperty(ref _errors, value); }
        }

        public string FirstError
        {
            get { return _firstError; }
            set { SetProperty(ref _firstError, value); }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set { SetProperty(ref _isValid, value); }
        }

        public bool HasErrors
        {
            get { return _hasErrors; }
            set { SetProperty(ref _hasErrors, value); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            // Prism calls ClearErrors only when the value actually changes, so turning validation
            // off after a failure leaves IsValid true.
            set { SetProperty(ref _enabled, value, ClearErrors); }
        }

        #endregion

        public CustomValidatableObject()
        {
            _isValid = true;
            _errors = new List<string>();
            _hasErrors = false;
            _validations = new List<IValidationRule<object>>();
            _enabled = true;
        }

        public void ClearErrors()
        {
            Errors.Clear();
            HasErrors = Errors.Any();
            IsValid = !HasErrors;
            FirstError = Errors.FirstOrDefault();
        }

        public bool Validate()
        {
            if (!Enabled)
            {
                return IsValid;
            }

            Errors.Clear();

            // Each rule is checked with null, so rules here judge from their own state, as
            // IsTrueRule does through CheckFunc.
            IEnumerable<string> errors = _validations.Where(v => !v.Check(null))
                .Select(v => v.ErrorMessage);

            Errors = errors.ToList();

            HasErrors = Errors.Any();

            IsValid = !HasErrors;

            FirstError = Errors.FirstOrDefault();

            return IsValid;
        }
    }
}
