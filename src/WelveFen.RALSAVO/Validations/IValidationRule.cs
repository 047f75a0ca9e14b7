namespace WelveFen.RALSAVO.Validations
{
    /// <summary>
    /// One rule a field's value must pass, with the message shown when it does not.
    /// </summary>
    public interface IValidationRule<T>
    {
        string ErrorMessage { get; set; }

        bool Check(T value);
    }

    /// <summary>
    /// A field, or a group of them, that checks its rules.
    /// </summary>
    public interface IValidatableObject
    {
        bool IsValid { get; }

        bool Validate();
    }

    /// <summary>
    /// Something that holds whether it is valid.
    /// </summary>
    public interface IIsValid
    {
        bool IsValid { get; set; }
    }
}
