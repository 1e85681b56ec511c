namespace GoogleMobileAds.Api
{
    #region Unity


    #endregion

    /// <summary>
    /// Screen edge where a banner is anchored.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
    }

}
