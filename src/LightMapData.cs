/*
 * Serializable record of an object's lightmap index and four UV values; the default constructor
 * gives mapIndex -1 and zero UVs, and the other copies a Vector4's x, y, z, w into uvX, uvY, uvW,
 * uvH.
 */
using System;
using UnityEngine;

[Serializable]
public class LightMapData
{
    public string objName;
    public int mapIndex;
    public float uvX;
    public float uvY;
    public float uvW;
    public float uvH;

    public LightMapData()
    {
        objName = string.Empty;
        mapIndex = -1;
        uvX = 0;
        uvY = 0;
        uvW = 0;
        uvH = 0;
    }

    public LightMapData(string objName, int mapIndex , Vector4 scaleOffset)
    {
        this.objName = objName;
        this.mapIndex = mapIndex;
        this.uvX = scaleOffset.x;
        this.uvY = scaleOffset.y;
        this.uvW = scaleOffset.z;
        this.uvH = scaleOffset.w;
    }
}
