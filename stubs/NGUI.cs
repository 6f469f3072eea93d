// Stand-in for the NGUI plug-in's widgets that src/ uses. Nothing is drawn: the player's `look` lists them.
// A click on a collider (NGUI's OnClick) is sent by the player's `tap`.
using UnityEngine;

public class UISprite : MonoBehaviour { public string spriteName = ""; }

public class UITexture : MonoBehaviour
{
	public Material material;
	public Shader shader;
}

public class UIButton : MonoBehaviour { }
