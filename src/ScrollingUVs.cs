/*
 * Scrolls the texture offset of one material on this renderer every frame, and optionally its bump
 * map by the same amount.
 */
using UnityEngine;




public class ScrollingUVs : MonoBehaviour

{

    public int materialIndex = 0;

    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);

    public string textureName = "_MainTex";
    public bool ScrollBump = true;
    public string bumpName = "_BumpMap";

    Vector2 uvOffset = Vector2.zero;



    void LateUpdate()

    {
        // Offset grows by rate times frame time, so rate (1,0) moves one texture width per second.
        uvOffset += (uvAnimationRate * Time.deltaTime);
        GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        if (ScrollBump)
        {
            GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(bumpName, uvOffset);
        }
    }
}
