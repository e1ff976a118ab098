/*
 * Keeps the object's local position tied to relativePos, given as percentages of screen width and
 * height measured from a zero point. Update syncs both ways: a changed relativePos or mirror/flip
 * setting moves the object, and a moved object rewrites relativePos. It also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FullScreenRelativeMove : MonoBehaviour
{
    public Transform zeroObject;
    public Vector3 zeroPoint;

    public Vector3 relativePos;
    public bool mirrorHorizontal;
    public bool mirrorVertical;
    public bool flipXY;

    /// <summary>
    /// Its z of 0 is never produced by the flag encoding in Update, so the first Update always
    /// applies relativePos.
    /// </summary>
    private Vector3 relativePosSaved = new Vector3(-1f, -1.0f, 0f);
    private Vector3 localPosSaved;
    private Transform trans;

    // Use this for initialization
    void Start()
    {
        trans = transform;
        localPosSaved = trans.localPosition;
    }

    public void ForceUpdatePosition()
    {
        // 12345 lies outside the encoded flag range of -3 to 11, so the next Update treats
        // relativePos as changed and recomputes the position.
        relativePosSaved.z = 12345f;
    }

    void Update()
    {
        int _signX = mirrorHorizontal ? -1 : 1;
        int _signY = mirrorVertical ? -1 : 1;

        // Packs the three flags into z so that toggling any of them counts as a change. For
        // example, mirrorHorizontal alone with flipXY off gives -1 + 2 + 8 = 9.
        relativePos.z = _signX + (_signY << 1) + ((flipXY ? 0 : 1) << 3);
        if (relativePos != relativePosSaved)
        {
            relativePosSaved = relativePos;

            float _pixelSizeAdjustment = UIRoot.GetPixelSizeAdjustment(gameObject);

            // Percent to pixels: x = 25 with width 1024 and adjustment 1 gives 256, before
            // zeroPoint is added.
            localPosSaved.x = _signX * (flipXY ? relativePos.y : relativePos.x) * Screen.width * _pixelSizeAdjustment / 100f;
            localPosSaved.y = _signY * (flipXY ? relativePos.x : relativePos.y) * Screen.height * _pixelSizeAdjustment / 100f;
            localPosSaved.z = trans.localPosition.z;

            if (zeroObject)
            {
                zeroPoint = zeroObject.localPosition;
            }
            localPosSaved += zeroPoint;
            trans.localPosition = localPosSaved;
        }
        else if (localPosSaved != trans.localPosition)
        {
            // The object was moved directly, so its position is turned back into percentages with
            // the inverse of the formulas above: 256 gives 25 again.
            localPosSaved = trans.localPosition;

            Vector3 _relPos = localPosSaved;
            if (zeroObject)
            {
                zeroPoint = zeroObject.localPosition;
            }
            _relPos -= zeroPoint;

            float _pixelSizeAdjustment = UIRoot.GetPixelSizeAdjustment(gameObject);
            relativePosSaved.x = _signX * (flipXY ? _relPos.y : _relPos.x) * 100f / Screen.width / _pixelSizeAdjustment;
            relativePosSaved.y = _signY * (flipXY ? _relPos.x : _relPos.y) * 100f / Screen.height / _pixelSizeAdjustment;
            relativePos = relativePosSaved;
        }
    }
}
