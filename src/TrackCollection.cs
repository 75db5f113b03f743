/*
 * Owns one TrackInfo list; TrackList returns that same instance, so callers add and remove entries
 * directly.
 */
using System.Collections.Generic;

internal sealed class TrackCollection
{
    private List<TrackInfo> tracks;

    public TrackCollection()
    {
        this.tracks = new List<TrackInfo>();
    }

    public List<TrackInfo> TrackList
    {
        get {
            return this.tracks; 
        }
    }
}
