/*
 * Plain holder for original bone names, a name-to-int lookup, bone transforms and bind poses; the
 * constructor sets nothing, so every field starts null.
 */
using System.Collections.Generic;
using UnityEngine;

public class CBasicSkinMeshInfo
{
	public List<string>				plistOriginalBoneName;
	public Dictionary<string, int>	pmpOriginalBone;
	public List<Transform>			plistOriginalBones;
    public List<Matrix4x4>          plistOriginalBindPoses;

    public CBasicSkinMeshInfo()
    {

    }
}
