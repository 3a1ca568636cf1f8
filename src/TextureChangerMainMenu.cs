/*
 * Applies the SnowTex set to the terrain on start with no mode check, building one splat prototype
 * per texture. Layers 1 and 3 are retiled, so the array needs at least four textures.
 */
using UnityEngine;
public class TextureChangerMainMenu : MonoBehaviour
{
    public Texture2D[] SnowTex;
    public Texture2D[] SnowTex2;
    public Texture2D[] SnowTex3;
    public Texture2D[] SnowTex4;
    public Texture2D[] SnowTex5;
    public Terrain trn;

    // Use this for initialization
    void Start()
    {
        SetSnowEnvironment();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void SetSnowEnvironment()
    {
        SplatPrototype[] texture = new SplatPrototype[SnowTex.Length];
        for (int i = 0; i < SnowTex.Length; i++)
        {
            texture[i] = new SplatPrototype();
            texture[i].texture = SnowTex[i];
        }
        texture[1].tileSize = new Vector2(5, 5);
        texture[3].tileSize = new Vector2(4, 4);
        trn.terrainData.splatPrototypes = texture;
    }
}
