// Stand-in for the Unity engine: legacy animation, reduced to clip time, a turn of the local y angle and events.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class AnimationClip : Object {
		public float length;
		public bool turns;           // whether the clip turns the object's local y angle
		public float fromY, toY;     // the turn, from the start to the end of the clip
		internal readonly List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();

		// An event calls the method of that name on the object's behaviours at that time.
		public void AddEvent(float time, string functionName) {
			events.Add(new KeyValuePair<float, string>(time, functionName));
		}

		// Sets the pose of time t.
		internal void Sample(GameObject go, float t) {
			if (turns)
				go.transform.localEuler = new Quaternion(new Vector3(go.transform.localEuler.x, fromY + (toY - fromY) * System.Math.Min(t / length, 1f), go.transform.localEuler.z)).eulerAngles;
		}
	}

	public class AnimationState {
		public float speed = 1;
		internal AnimationClip clip;
		internal float time;
		internal bool playing;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states[name]; } }

		public void AddClip(AnimationClip clip, string newName) {
			states[newName] = new AnimationState { clip = clip };
		}

		public AnimationClip GetClip(string name) {
			return states[name].clip;
		}

		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }

		public bool IsPlaying(string name) {
			return states[name].playing;
		}

		// Stops the other clips; a clip already playing is not rewound.
		public bool Play(string name) {
			foreach (KeyValuePair<string, AnimationState> s in states)
				if (s.Key != name)
					s.Value.playing = false;
			Blend(name);
			return true;
		}

		// Plays the clip without stopping the others.
		public void Blend(string name) {
			AnimationState s = states[name];
			if (!s.playing) {
				s.time = 0;
				s.playing = true;
			}
		}

		public void Stop(string name) {
			states[name].playing = false;
		}

		internal override void Cloned() {
			states = states.ToDictionary(s => s.Key, s => new AnimationState { clip = s.Value.clip, speed = s.Value.speed });
		}

		// Advances each playing clip; at its end the end pose stays, the clip stops and its events fire.
		internal void Advance(float deltaTime) {
			foreach (AnimationState s in states.Values.ToArray()) {
				if (!s.playing)
					continue;
				float before = s.time;
				s.time += deltaTime * s.speed;
				s.clip.Sample(gameObject, s.time);
				if (s.time >= s.clip.length)
					s.playing = false;
				foreach (KeyValuePair<float, string> e in s.clip.events)
					if (e.Key > before && e.Key <= s.time)
						Player.SendAll(gameObject, e.Value);
			}
		}
	}
}
