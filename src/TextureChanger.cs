/*
 * On start, replaces the terrain's texture layers to suit the current mode: Mountain uses the
 * SnowTex2 set and every other mode uses SnowTex. Each SetSnowEnvironment method builds one splat
 * prototype per texture, in array order. It then adjusts the tiling of some layers and assigns the
 * whole array to the terrain data, replacing the layers it had.
 */
using UnityEngine;
public class TextureChanger : MonoBehaviour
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
        if (MainMenu.myMode == MainMenu.mode.Mountain)
        {
            SetSnowEnvironment2();
        }
        else
        {
            SetSnowEnvironment();
        }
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
        // A tile size of 5 by 5 repeats layer 1 every 5 world units. These two lines need at least
        // four textures in the array.
        texture[1].tileSize = new Vector2(5, 5);
        texture[3].tileSize = new Vector2(4, 4);
        trn.terrainData.splatPrototypes = texture;
    }
    void SetSnowEnvironment2()
    {
        SplatPrototype[] texture = new SplatPrototype[SnowTex2.Length];
        for (int i = 0; i < SnowTex2.Length; i++)
        {
            texture[i] = new SplatPrototype();
            texture[i].texture = SnowTex2[i];
        }
        texture[1].tileSize = new Vector2(5, 5);
        texture[3].tileSize = new Vector2(4, 4);
        trn.terrainData.splatPrototypes = texture;
    }

    /// <summary>
    /// Same build, but only layer 1 is retiled, so two textures are enough here.
    /// </summary>
    void SetSnowEnvironment3()
    {
        SplatPrototype[] texture = new SplatPrototype[SnowTex3.Length];
        for (int i = 0; i < SnowTex3.Length; i++)
        {
            texture[i] = new SplatPrototype();
            texture[i].texture = SnowTex3[i];
        }
        texture[1].tileSize = new Vector2(5, 5);
        trn.terrainData.splatPrototypes = texture;
    }
    void SetSnowEnvironment4()
    {
        SplatPrototype[] texture = new SplatPrototype[SnowTex4.Length];
        for (int i = 0; i < SnowTex4.Length; i++)
        {
            texture[i] = new SplatPrototype();
            texture[i].texture = SnowTex4[i];
        }
        texture[1].tileSize = new Vector2(5, 5);
        // Layers 1 and 3 get full smoothness on top of the tiling, which needs at least four
        // textures.
        texture[1].smoothness = 1;
        texture[3].smoothness = 1;
        trn.terrainData.splatPrototypes = texture;
    }
    void SetSnowEnvironment5()
    {
        SplatPrototype[] texture = new SplatPrototype[SnowTex5.Length];
        for (int i = 0; i < SnowTex5.Length; i++)
        {
            texture[i] = new SplatPrototype();
            texture[i].texture = SnowTex5[i];
        }
        texture[1].tileSize = new Vector2(5, 5);
        trn.terrainData.splatPrototypes = texture;
    }
}
