namespace GoogleMobileAds.Api
{
    // Specifies the possible positions for the ad view.
    public enum AdPosition
    {
        // Banner ad is placed at the top of the screen.
        Top,
        
        // Banner ad is placed at the bottom of the screen.
        Bottom,
        
        // Banner ad is placed at the top left of the screen.
        TopLeft,
        
        // Banner ad is placed at the top right of the screen.
        TopRight,
        
        // Banner ad is placed at the bottom left of the screen.
        BottomLeft,
        
        // Banner ad is placed at the bottom right of the screen.
        BottomRight
    }
}
