namespace GoogleMobileAds.Api
{
    #region Unity


    #endregion

    /// <summary>
    /// User gender value attached to an ad request.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }
}
