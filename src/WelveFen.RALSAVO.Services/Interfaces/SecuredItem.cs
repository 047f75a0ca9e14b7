namespace WelveFen.RALSAVO.Services.Interfaces
{
    /// <summary>
    /// Keys of the secure storage. A name that stands beside another with the same value is the
    /// same stored item under the name its callers use.
    /// </summary>
    public enum SecuredItem
    {
        AccessToken,
        TokenType,
        CurrentUser,
        User = CurrentUser,
        Icons,
        Impersonator,
        OriginalUser = Impersonator,
        OTPStatus,
        SMSOTP_Required = OTPStatus,
        Theme,
        AppTheme = Theme
    }
}
