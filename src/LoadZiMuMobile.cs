using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Subtitles (字幕). TXTFileComFun sets yinpianStart when the movie starts; the SubRip file beside that
/// movie (same path, ".srt") is then loaded, and the cue for the player's position shows on this object's
/// TextMesh. No file, no text.
/// </summary>
public class LoadZiMuMobile : MonoBehaviour {

	public TXTFileComFun wish_TXTFileComFun;//影片路径
	public MediaPlayerCtrl wish_MediaPlayerCtrl;//影片播放器
	[HideInInspector]
	public bool yinpianStart;//影片开始

	private TextMesh wish_ZiMuText;
	private List<int> wish_Start = new List<int>();
	private List<int> wish_End = new List<int>();
	private List<string> wish_Text = new List<string>();

	void Start () {
		wish_ZiMuText = GetComponent<TextMesh>();
	}

	void Update () {
		if (yinpianStart) {
			yinpianStart = false;
			LoadZiMu(Path.ChangeExtension(wish_TXTFileComFun.FileTextPath, ".srt"));
		}
		int iPosition = wish_MediaPlayerCtrl.GetSeekPosition();
		string sText = string.Empty;
		for (int i = 0; i < wish_Start.Count; i++) {
			if (iPosition >= wish_Start[i] && iPosition < wish_End[i]) {
				sText = wish_Text[i];
			}
		}
		wish_ZiMuText.text = sText;
	}

	//读取字幕: 序号行, "00:00:01,000 --> 00:00:04,000" 时间行, 文字行, 空行
	void LoadZiMu(string path) {
		wish_Start.Clear();
		wish_End.Clear();
		wish_Text.Clear();
		if (!File.Exists(path)) {
			return;
		}
		string[] lines = File.ReadAllLines(path);
		for (int i = 0; i < lines.Length; i++) {
			int iArrow = lines[i].IndexOf("-->");
			if (iArrow < 0) {
				continue;
			}
			wish_Start.Add(ToMsec(lines[i].Substring(0, iArrow)));
			wish_End.Add(ToMsec(lines[i].Substring(iArrow + 3)));
			string sText = string.Empty;
			while (i + 1 < lines.Length && lines[i + 1].Trim() != string.Empty) {
				i++;
				sText = sText == string.Empty ? lines[i] : sText + "\n" + lines[i];
			}
			wish_Text.Add(sText);
		}
	}

	int ToMsec(string time) {
		string[] parts = time.Trim().Replace(',', ':').Replace('.', ':').Split(':');
		return ((int.Parse(parts[0]) * 60 + int.Parse(parts[1])) * 60 + int.Parse(parts[2])) * 1000 + int.Parse(parts[3]);
	}
}
