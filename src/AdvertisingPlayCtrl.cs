using UnityEngine;

/// <summary>
/// The advert's player: the video-texture player under its own name, so the scene can tell it apart
/// from the movie players.
/// </summary>
public class AdvertisingPlayCtrl : MediaPlayerCtrl {
}
