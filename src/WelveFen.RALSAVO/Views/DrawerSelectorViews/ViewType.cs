namespace WelveFen.RALSAVO.Views.DrawerSelectorViews
{
    /// <summary>
    /// Which row view a selector list uses: the names of the views in this folder.
    /// </summary>
    public enum ViewType
    {
        NameView,
        LongNameView,
        NameCodeView,
        NameDescriptionView,
        InventoryUnitView,
        AvailableUnitView
    }
}
