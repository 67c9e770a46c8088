// Stand-in for the 2D Toolkit text mesh, a renderer part: it only keeps its text, which the
// host's `look` prints in place of the screen.
public class tk2dTextMesh : UnityEngine.MonoBehaviour {
	public string text = "";
}
