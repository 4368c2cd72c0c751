// Stand-in for the CaptureAndSave plug-in, which reads the rendered frame and saves it to the
// phone's album (a renderer and a device, not rebuilt): it prints what the photo would show.
using System.Linq;
using UnityEngine;

public enum ImageType
{
    JPG
}

public class CaptureAndSave : MonoBehaviour
{
    public void CaptureAndSaveToAlbum(ImageType imageType)
    {
        string shown = string.Join(", ", Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.name));
        Debug.Log("CaptureAndSave: " + imageType + " saved to the album, showing " + shown);
    }
}
