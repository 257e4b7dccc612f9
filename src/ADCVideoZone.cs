/*
 * Pairs an ad zone identifier with the kind of video that zone plays, set once through the
 * constructor.
 */
using UnityEngine;

public enum ADCVideoZoneType
{
    None,
    Interstitial,
    V4VC,
}

public class ADCVideoZone
{
    public ADCVideoZoneType zoneType;
    public string zoneId = string.Empty;
    
    public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType)
    {
        zoneId = newZoneId;
        zoneType = newVideoZoneType;
    }
}
