// Stand-in for the Unity engine's Animation: each clip is a blank placeholder with a length. Play
// and CrossFade stop the other clips of the same layer; a clip that does not loop stops after its
// length in scaled time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState {
		public string name;
		public int layer;
		public WrapMode wrapMode;
		public float length, time;
		public bool enabled;

		internal AnimationState Clone() { return (AnimationState)MemberwiseClone(); }
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] {
			get { AnimationState state; return states.TryGetValue(name, out state) ? state : null; }
		}

		// Sets the wrap mode of every clip.
		public WrapMode wrapMode { set { foreach (AnimationState state in states.Values) state.wrapMode = value; } }

		internal void AddClip(string name, float length) { states[name] = new AnimationState { name = name, length = length }; }

		public bool Play(string animation) {
			AnimationState state = this[animation];
			if (state == null) return false;
			foreach (AnimationState other in states.Values.Where(s => s != state && s.layer == state.layer)) other.enabled = false;
			if (!state.enabled) state.time = 0;
			state.enabled = true;
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }

		public void Stop() { foreach (AnimationState state in states.Values) state.enabled = false; }

		public bool IsPlaying(string name) { AnimationState state = this[name]; return state != null && state.enabled; }

		internal IEnumerable<string> Playing() { return states.Values.Where(s => s.enabled).Select(s => s.name); }

		internal void Advance(float seconds) {
			foreach (AnimationState state in states.Values.Where(s => s.enabled)) {
				state.time += seconds;
				if (state.wrapMode != WrapMode.Loop && state.time >= state.length) state.enabled = false;
			}
		}

		internal override Component Copy() {
			Animation copy = (Animation)base.Copy();
			copy.states = states.ToDictionary(p => p.Key, p => p.Value.Clone());
			return copy;
		}
	}
}
