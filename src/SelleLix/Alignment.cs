/*
 * Enumerates seven alignment values: None plus six top and bottom placements.
 */
namespace SelleLix
{
    public enum Alignment{ None, LeftTop, RightTop, LeftBot, RightBot, MiddleTop, MiddleBot }
}
