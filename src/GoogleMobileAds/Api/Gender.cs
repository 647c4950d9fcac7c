namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender choices, with Unknown first as the default zero value.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
