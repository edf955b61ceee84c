namespace GoogleMobileAds.Api
{
    //
    // Contains corresponding gender type for ad targeting.
    //
    public enum Gender
    {
        // Unknwown is gender not specified.
        Unknown,
    
        // Male gender value.
        Male,
        
        // Female gender value.
        Female
    }
}
