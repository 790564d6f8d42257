/*
 * Counts, once in Awake, every loaded object that Resources.FindObjectsOfTypeAll reports, both in
 * total and for textures, audio clips, meshes, materials, GameObjects and components, and keeps
 * the counts in public fields.
 */
using System;
using UnityEngine;

// 资源信息
public class ResourceInfo : MonoBehaviour
{
    public int m_dwToal;			// 资源总数
    public int m_dwToalTextures;	// 资源贴图总数
    public int m_dwToalAudioClips;	// 资源声音总数
    public int m_dwToalMeshes;		// 资源静态模型总数
    public int m_dwMaterials;		// 资源材质总数
    public int m_dwToalGameObjects;// 资源游戏物件总数
    public int m_dwToalComponents;	// 资源游戏物件组件数

    public bool m_flagChange;
    public int m_nCount;

    void Awake()
    {
        m_dwToal = Resources.FindObjectsOfTypeAll(typeof(UnityEngine.Object)).Length;

        m_dwToalTextures = Resources.FindObjectsOfTypeAll(typeof(Texture)).Length;
        m_dwToalAudioClips = Resources.FindObjectsOfTypeAll(typeof(AudioClip)).Length;
        m_dwToalMeshes = Resources.FindObjectsOfTypeAll(typeof(Mesh)).Length;
        m_dwMaterials = Resources.FindObjectsOfTypeAll(typeof(Material)).Length;

        m_dwToalGameObjects = Resources.FindObjectsOfTypeAll(typeof(GameObject)).Length;
        m_dwToalComponents = Resources.FindObjectsOfTypeAll(typeof(Component)).Length;

        // Time.time truncated to whole seconds plus 10; at 3.7 s this gives 13.
        m_nCount = (int)Time.time + 10;
        m_flagChange = true;
    }
}
