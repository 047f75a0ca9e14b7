/*
 * Wraps one value of type T with its validation rules and bindable error state for a form field.
 * Setting Value raises change notification and runs the optional callback given to the
 * constructor, but it does not validate. A caller must call Validate, which checks every rule
 * against the current Value in list order and rebuilds Errors, HasErrors, IsValid and FirstError.
 * Changing Enabled runs ClearErrors, and while disabled, Validate keeps the state and returns the
 * stored IsValid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Mvvm;


namespace WelveFen.RALSAVO.Validations
{
    public class ValidatableObject<T> : BindableBase, IValidatableObject, IIsValid
    {
        private readonly List<IValidationRule<T>> _validations;
        private List<string> _errors;
        private T _value;
        private bool _isValid;
        private bool _hasErrors;
        private bool _enabled;
        private string _firstError;
        private Action onValueChanged;

        #region Properties
        public List<IValidationRule<T>> Validations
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

        public T Value
        {
            get { return _value; }
            // Prism's SetProperty runs the callback only when the new value differs from the old
            // one.
            set { SetProperty(ref _value, value , onValueChanged); }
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
            set { SetProperty(ref _enabled, value, ClearErrors); }
        }

        #endregion


        /// <summary>
        /// c'tor
        /// </summary>
        public ValidatableObject() : this(null)
        {

        }

        public ValidatableObject(Action onValueChangedAction)
        {
            // Starting true means a field that was never validated reads as valid.
            _isValid = true;
            _errors = new List<string>();
            _hasErrors = false;
            _validations = new List<IValidationRule<T>>();
            _enabled = true;
            onValueChanged = onValueChangedAction;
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

            // The query is deferred; ToList below runs it once, so Errors keeps rule order.
            IEnumerable<string> errors = _validations.Where(v => !v.Check(Value))
                .Select(v => v.ErrorMessage);

            Errors = errors.ToList();

            HasErrors = Errors.Any();

            IsValid = !HasErrors;

            FirstError = Errors.FirstOrDefault();

            return IsValid;
        }
    }
}
