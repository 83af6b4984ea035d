using UnityEngine;


public class FPS : MonoBehaviour {
	private const float updateInterval = 0.5f;

    private float _accum;
    private float _frames;
    private float _timeleft;
    private GUIStyle _textStyle;
    private string _text = string.Empty;


	private void Start()
    {
		_timeleft = updateInterval;
	}
	

	private void Update()
    {
		_timeleft -= Time.unscaledDeltaTime;
		// Adds each frame's rate scaled by timeScale, so a pause shows 0. The label shows the mean
		// over about 0.5 s of real time; e.g. 0.02 s frames at scale 1 show 50.00.
		_accum += Time.timeScale/Time.unscaledDeltaTime;
		++_frames;
		
		if (_timeleft <= 0) 
        {
            _text = "FPS: " + (_accum/_frames).ToString("f2");
            _timeleft = updateInterval;
          
			_accum = 0;
			_frames = 0;
		}
	}


	private void OnGUI()
    {
        if (_textStyle == null)
        {
            // GUI.skin can only be read inside OnGUI, so the style is built here once.
            _textStyle = new GUIStyle(GUI.skin.label);
            _textStyle.normal.textColor = Color.gray;
        }

        GUI.Label(new Rect(6, 6, 128, 18), _text, _textStyle);
    }
}
