/*
 * Shows text by having an Android Java singleton draw it into a 256 by 256 alpha texture on this
 * renderer. Start builds the texture and a text-shader material, then draws once. SetText,
 * SetColor and Hide redraw only after Start has run; changes made before that are picked up by
 * Start's draw. The text is redrawn again when the app resumes from a pause.
 */
using UnityEngine;

public class SysFontLabel : MonoBehaviour
{
	private static UnityEngine.AndroidJavaObject ms_SysFont = null;
	
	Texture2D m_Texture;		// font texture		
	Renderer m_Renderer;			// renderer
	bool m_Started;
	bool m_Hide;
	
	/// text to show
	public string text = string.Empty;
	
	/// font name to render text
	public string fontName = string.Empty;
	
	/// font size for render text
	public int fontSize = 24;
	
	public Color color = Color.white;

	// Use this for initialization
	void Start () 
	{
		m_Renderer = this.renderer;
		m_Texture = new Texture2D(256, 256, TextureFormat.Alpha8, false);
		m_Renderer.material = new Material(Shader.Find("GUI/Text Shader"));
		m_Renderer.material.mainTexture = m_Texture;
		
		UpdateMesh();
		m_Started = true;
	}
	
	static UnityEngine.AndroidJavaObject sysFont {
		get {
			if(ms_SysFont == null) {
				UnityEngine.AndroidJavaClass clazz = new UnityEngine.AndroidJavaClass("com.quatanex.wow.SysFont");
				ms_SysFont = clazz.CallStatic<UnityEngine.AndroidJavaObject>("getInstance");
			}
			return ms_SysFont;
		}
	}
	
	static void _RenderTextToTexture(string text, int width, int height, string fontName, int fontSize, int textureId)
	{
		sysFont.Call("renderTextToTexture", text, width, height, fontName, fontSize, textureId);
	}
	
	void UpdateMesh()
	{
		m_Renderer.material.color = color;
		if(!string.IsNullOrEmpty(text)) {
			// Passes the native texture id so the Java side writes into the texture the material
			// shows; empty text skips the draw and leaves the old pixels.
			_RenderTextToTexture(text, m_Texture.width, m_Texture.height, fontName, fontSize, m_Texture.GetNativeTextureID());
		}
		m_Renderer.enabled = !m_Hide;
	}
	
	public void SetColor(Color c)
	{
		color = c;
		if(m_Started) {
			UpdateMesh();
		}
	}
	
	/// set mesh text
	public void SetText(string txt)
	{
		text = txt;
		if(string.IsNullOrEmpty(text)) {
			// Empty or null text becomes one space, so UpdateMesh still draws and overwrites the
			// previous text.
			text = " ";
		}
		if(m_Started) {
			UpdateMesh();
		}
	}
	
	/// hide mesh
	public void Hide(bool hide)
	{
		m_Hide = hide;
		if(m_Started) {
			UpdateMesh();
		}
	}

	void OnApplicationPause(bool pause)
	{
		if(!pause && m_Started) {
			UpdateMesh();
		}
	}
}
