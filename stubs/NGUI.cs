// Stand-in for the NGUI plug-in's widgets: plain components that hold the values the scripts set.
// Sending OnPress to a pressed object and calling a button's wired handler is the host's part.
using UnityEngine;

public class UIPanel : MonoBehaviour {
}

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UIButton : MonoBehaviour {
}

public class UISlider : MonoBehaviour {
	public float value;
}

public class UITexture : MonoBehaviour {
	public Color color;
}
