/*
 * In Awake, each tribe object is switched on for a moment. Every material on its child renderers
 * is then given the shader that Shader.Find returns for that material's own shader name, and the
 * object is switched off again.
 */
using UnityEngine;

public class UICharacterSelectBG_Obj : MonoBehaviour {

	//캐릭터 선택 배경에 보여줄 캐릭터 오브젝트의 셰이더를 다시 설정함.
	public GameObject[] Tribe_Objs;
	public Transform CharacterRoot;

	void Awake()
	{ 
		for (int i = 0; i < Tribe_Objs.Length; ++i)
		{
			Tribe_Objs[i].SetActive(true);

			Renderer[] rend = Tribe_Objs[i].GetComponentsInChildren<Renderer>();

			for (int j = 0; j < rend.Length; ++j)
			{
				Material[] mats = rend[j].sharedMaterials;

				int count = mats.Length;
				if (0 < count)
				{
					string[] shaderName = new string[count];

					for (int k = 0; k < count; ++k)
					{
						if (null != mats[k])
						{
							shaderName[k] = mats[k].shader.name;
							mats[k].shader = Shader.Find(shaderName[k]);
						}
					}
				}
			}

			Tribe_Objs[i].SetActive(false);
		}
	}
}
