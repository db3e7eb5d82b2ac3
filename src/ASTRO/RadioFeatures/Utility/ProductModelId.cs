namespace ASTRO.RadioFeatures.Utility
{
    /// <summary>
    /// Product model identifiers (the integer field RadInfoLabtoolProductModelIdentifier_A37178 of
    /// the VirtualRadioModel record). The numbers are this project's own; none is 0, so a model
    /// without an identifier matches none of them.
    /// </summary>
    public enum ProductModelId
    {
        XTS2500 = 1,
        MOBILE_VIRTUAL_VOTER = 2,
    }
}
