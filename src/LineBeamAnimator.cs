/*
 * Draws a LineRenderer beam each frame, either straight from startPos to endPos or through a chain
 * of node transforms, and sets its width and texture tiling and scrolling. OnEnable and OnDisable
 * switch the chain nodes on and off with the beam, and the impact transform is kept at endPos.
 * With useMatInstance, Awake gives the line its own material copy so texture changes stay local;
 * otherwise they go to the shared material and reach every renderer using it.
 */
using UnityEngine;

public class LineBeamAnimator : MonoBehaviour
{
    public bool updateStartPos = true;
    public bool updateEndPos = true;
    public bool updateSize = true;
    public float textureScrollSpeed = 8f;
    public float textureLengthScale = 3f;
    public float widthMult = 1f;
    public float maxMult = 3f;
    public float minWidth = 1.5f;
    public float maxWidth = 3f;

    public bool useMatInstance;
    public Transform[] chainNodes;
    public bool autoArc;
    public Transform impact;
    public Vector3 startPos;
    public Transform startObj;
    public Vector3 endPos;
    public Transform endObj;

    public LineRenderer line;

    Material matInstance;

    void Update()
    {
        UpdateBeam();
    }

    void OnValidate()
    {

    }

    void Awake()
    {
        line = GetComponent<LineRenderer>();
        if (useMatInstance && matInstance == null)
        {
            matInstance = new Material(line.sharedMaterial);
            line.material = matInstance;
        }
    }

    void OnEnable()
    {
        if (chainNodes.Length > 0)
        {
            for (int i = 0; i < chainNodes.Length; i++)
                chainNodes[i].gameObject.SetActive(true);
        }

        // Refreshes positions at once so the line is right before the first Update.
        UpdateBeam();
    }

    void OnDisable()
    {
        if (chainNodes.Length > 0)
        {
            for (int i = 0; i < chainNodes.Length; i++)
                chainNodes[i].gameObject.SetActive(false);
        }
    }

    public void UpdateBeam()
    {
        if (startObj != null)
        {
            transform.position = startObj.position;
        }
        if (updateStartPos)
            startPos = transform.position;

        if (updateEndPos && endObj != null)
            endPos = endObj.position;
        // Maps widthMult 1..maxMult onto minWidth..maxWidth: with 1.5, 3 and maxMult 3, sizeRange
        // is 0.75, so widthMult 2 gives 2.25; a maxMult of 1 or less keeps minWidth.
        float sizeRange = maxMult > 1 ? (maxWidth - minWidth) / (maxMult - 1) : 0;
        if (updateSize)
        {
            float width = minWidth + sizeRange * (widthMult - 1);
            line.SetWidth(width, width);
        }
        float distance = 0;
        if (chainNodes.Length > 1)
        {
            line.SetVertexCount(chainNodes.Length);

            // Spreads node angles evenly over 180 degrees: five nodes get 0, 45, 90, 135 and 180.
            float stepArc = 180f / (chainNodes.Length - 1);

            for (int i = 0; i < chainNodes.Length; i++)
            {
                if (autoArc)
                {
                    Vector2 pos = MGUtils.PointOnArc(2, i * stepArc);
                    pos.x *= 0.5f;
                    chainNodes[i].localPosition = pos;
                }
                // With a chain, the line follows the nodes' world positions and distance sums
                // their segment lengths; startPos and endPos are not drawn.
                line.SetPosition(i, chainNodes[i].position);
                if (i > 0)
                    distance += (chainNodes[i - 1].position - chainNodes[i].position).magnitude;
            }
        }
        else
        {
            line.SetVertexCount(2);
            line.SetPosition(0, startPos);
            line.SetPosition(1, endPos);
            distance = (startPos - endPos).magnitude;
        }

        if (impact != null)
            impact.transform.position = endPos;

        if (matInstance != null)
        {
            // Tiles the texture once per textureLengthScale units, so a 6-unit beam with scale 3
            // repeats it twice; the offset then scrolls by textureScrollSpeed per second.
            if (textureLengthScale > 0)
                matInstance.mainTextureScale = new Vector2(distance / textureLengthScale, 1);

            if (textureScrollSpeed != 0)
                matInstance.mainTextureOffset -= new Vector2(Time.deltaTime * textureScrollSpeed, 0f);
        }
        else
        {
            if (textureLengthScale > 0)
                line.sharedMaterial.mainTextureScale = new Vector2(distance / textureLengthScale, 1);

            if (textureScrollSpeed != 0)
                line.sharedMaterial.mainTextureOffset -= new Vector2(Time.deltaTime * textureScrollSpeed, 0f);
        }
    }
}
