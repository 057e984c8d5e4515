// Stand-in for the Spine runtime (skeleton, slots, animation state and track entries), written from this project's calls.
// No skeleton data ships: every animation runs a fixed placeholder length.
using System;
using System.Collections.Generic;

namespace Spine
{
	public delegate void TrackEntryDelegate(TrackEntry trackEntry);

	public class Animation
	{
		public readonly string Name;
		public readonly float Duration;

		public Animation(string name, float duration)
		{
			Name = name;
			Duration = duration;
		}
	}

	public class TrackEntry
	{
		public Animation Animation;
		public bool Loop;
		public float TrackTime;
		// The track is emptied when TrackTime reaches this.
		public float TrackEnd = float.MaxValue;
		internal float Delay;
		internal TrackEntry Next;
	}

	public class AnimationState
	{
		// Seconds each animation runs.
		public const float PLACEHOLDER_LENGTH = 1f;

		public float TimeScale = 1f;
		public event TrackEntryDelegate Complete;

		internal object m_Owner;
		readonly List<TrackEntry> m_Tracks = new List<TrackEntry>();

		public TrackEntry GetCurrent(int trackIndex)
		{
			return (trackIndex < m_Tracks.Count) ? m_Tracks[trackIndex] : null;
		}

		// Replaces the track's animation and its queue at once.
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry entry = NewEntry(animationName, loop);
			while (m_Tracks.Count <= trackIndex) m_Tracks.Add(null);
			m_Tracks[trackIndex] = entry;
			return entry;
		}

		// Queues an animation. delay > 0: seconds after the previous one starts; delay <= 0: when the
		// previous one ends (a loop: at the end of its running cycle), plus delay.
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackEntry last = GetCurrent(trackIndex);
			if (last == null)
			{
				TrackEntry first = SetAnimation(trackIndex, animationName, loop);
				first.TrackTime = -Math.Max(delay, 0f);
				return first;
			}
			while (last.Next != null) last = last.Next;
			TrackEntry entry = NewEntry(animationName, loop);
			if (delay <= 0)
			{
				float end = last.Animation.Duration;
				if (last.Loop) end *= Math.Max(1f, (float)Math.Ceiling(last.TrackTime / end));
				delay = Math.Max(end + delay, 0f);
			}
			entry.Delay = delay;
			last.Next = entry;
			return entry;
		}

		// Advances every track by delta * TimeScale, raising Complete each time an animation
		// reaches its end (every cycle when looping), then starting queued entries.
		public void Update(float delta)
		{
			delta *= TimeScale;
			if (delta <= 0) return;
			for (int i = 0; i < m_Tracks.Count; i++)
			{
				TrackEntry entry = m_Tracks[i];
				if (entry == null) continue;
				float before = entry.TrackTime;
				entry.TrackTime += delta;
				float duration = entry.Animation.Duration;
				int completes = 0;
				if (entry.TrackTime >= duration)
				{
					if (entry.Loop) completes = (int)(entry.TrackTime / duration) - (int)(Math.Max(before, 0f) / duration);
					else if (before < duration) completes = 1;
				}
				for (int c = 0; c < completes && m_Tracks[i] == entry; c++)
				{
					if (Complete != null) Complete(entry);
				}
				// A handler may have set another animation on this track.
				if (m_Tracks[i] != entry) continue;
				TrackEntry next = entry.Next;
				if (next != null && entry.TrackTime >= next.Delay)
				{
					next.TrackTime = entry.TrackTime - next.Delay;
					m_Tracks[i] = next;
				}
				else if (entry.TrackTime >= entry.TrackEnd)
				{
					m_Tracks[i] = null;
				}
			}
		}

		TrackEntry NewEntry(string animationName, bool loop)
		{
			TrackEntry entry = new TrackEntry();
			entry.Animation = new Animation(animationName, PLACEHOLDER_LENGTH);
			entry.Loop = loop;
			return entry;
		}
	}

	public class Slot
	{
		public readonly string Name;
		public string AttachmentName;

		public Slot(string name)
		{
			Name = name;
		}
	}

	// With no skeleton data, every slot the code names exists (made on first use).
	public class Skeleton
	{
		readonly Dictionary<string, Slot> m_Slots = new Dictionary<string, Slot>();

		public Slot FindSlot(string slotName)
		{
			Slot slot;
			if (!m_Slots.TryGetValue(slotName, out slot))
			{
				slot = new Slot(slotName);
				m_Slots[slotName] = slot;
			}
			return slot;
		}

		// A null attachmentName empties the slot.
		public void SetAttachment(string slotName, string attachmentName)
		{
			FindSlot(slotName).AttachmentName = attachmentName;
		}
	}

	// A texture page of an atlas; only passed to TextureLoader.
	public class AtlasPage
	{
	}
}
