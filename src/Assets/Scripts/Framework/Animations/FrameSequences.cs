using UnityEngine;
using System.Collections.Generic;

// The named frame sequences ("w", "a", "s", "r", ...) of a sprite animation, each a list of atlas regions and a foot point.
public class FrameSequences : ScriptableObject {

	[System.Serializable]
	public class Sequence {
		public string name;
		public bool useFoot;
		public float footX;
		public float footY;
		public List<TextureRegion> frames = new List<TextureRegion>();

		public TextureRegion this[int index] {
			get {
				return frames[index];
			}
		}

		public int frameCount {
			get {
				return frames.Count;
			}
		}
	}

	public List<Sequence> sequences = new List<Sequence>();

	public Sequence this[int index] {
		get {
			return sequences[index];
		}
	}

	public int count {
		get {
			return sequences.Count;
		}
	}

	public bool isEmpty {
		get {
			return sequences.Count == 0;
		}
	}

	public int IndexOf(string name) {
		return sequences.FindIndex(s => s.name == name);
	}

	public Sequence Add(string name, params TextureRegion[] frames) {
		Sequence sequence = new Sequence();
		sequence.name = name;
		sequence.frames.AddRange(frames);
		sequences.Add(sequence);
		return sequence;
	}
}
