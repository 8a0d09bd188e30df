using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Fades any object entering this trigger to Alpha and puts its earlier material back when it
/// leaves. The tunnel roof is never faded.
/// </summary>
public class OcclusionFader : MonoBehaviour
{
    private Shader TransparencyShader;

    public float Alpha = 0.500f;

    private Dictionary<GameObject, Material> mOldMaterials = new Dictionary<GameObject, Material>(8);

    void Awake()
    {
        TransparencyShader = Shader.Find("Transparent/Diffuse");
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.name != "Road_TunnelAbove")
        {
            GameObject obj = other.gameObject;
            // Save the shared material before reading .material, because that call gives the
            // object its own copy, which is what gets faded. A second enter keeps the first save.
            if(!mOldMaterials.ContainsKey(obj))
                mOldMaterials[obj] = obj.renderer.sharedMaterial;
            obj.renderer.material.shader = TransparencyShader;
            Color color = obj.renderer.material.color;
            color.a = Alpha;
            obj.renderer.material.color = color;
        }
    }



    void OnTriggerExit(Collider other)
    {
        if (other.name != "Road_TunnelAbove")
        {
            GameObject obj = other.gameObject;
            // Exit only restores a material that was saved on enter, and removing it keeps at most
            // one saved entry per object. The faded copy made on enter is destroyed with it.
            Material oldMaterial;
            if(mOldMaterials.TryGetValue(obj, out oldMaterial))
            {
                Material fadedMaterial = obj.renderer.sharedMaterial;
                obj.renderer.material = oldMaterial;
                mOldMaterials.Remove(obj);
                if(fadedMaterial != oldMaterial) Destroy(fadedMaterial);
            }
        }
    }



}
