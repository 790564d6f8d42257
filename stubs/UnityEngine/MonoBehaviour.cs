// Stand-in for the Unity engine (UnityEngine), written from the game's callers: MonoBehaviour, coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started;
		internal int m_GuiDepth;	// the GUI.depth its last OnGUI left
		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

		public static void print(object message) { Debug.Log(message); }

		/// <summary>
		/// This starts the routine even when the owner's GameObject is inactive. Unity refuses that
		/// case with an error instead of running the routine.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine, null);
			m_Coroutines.Add(c);
			c.Step();
			return c;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			var mi = Loop.FindMethod(GetType(), methodName, 0);
			if (mi == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			IEnumerator e = Loop.Call(this, mi, null) as IEnumerator;
			if (e == null) return null;
			Coroutine c = new Coroutine(this, e, methodName);
			m_Coroutines.Add(c);
			c.Step();
			return c;
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in m_Coroutines.ToArray()) if (c.m_Name == methodName) c.Stop();
		}
		public void StopAllCoroutines() { foreach (Coroutine c in m_Coroutines.ToArray()) c.Stop(); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour m_Owner;
		internal readonly string m_Name;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		object m_Wait;
		float m_WaitUntil;
		internal bool m_Done;
		internal readonly int m_Frame = Time.frameCount;

		internal Coroutine(MonoBehaviour owner, IEnumerator e, string name) { m_Owner = owner; m_Name = name; m_Stack.Push(e); }
		internal void Stop() { m_Done = true; m_Owner.m_Coroutines.Remove(this); }

		bool Waiting()
		{
			switch (m_Wait)
			{
				case null: return false;
				case WaitForSeconds _: return Time.time < m_WaitUntil;
				case Coroutine c: return !c.m_Done;
				case WWW w: return !w.isDone;
				case AsyncOperation a: return !a.isDone;
				default: return false;
			}
		}

		// Runs the routine to its next yield (or end) unless it still waits.
		internal void Step()
		{
			if (m_Done || Waiting()) return;
			m_Wait = null;
			while (m_Stack.Count > 0)
			{
				IEnumerator e = m_Stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); Stop(); return; }
				if (m_Done) return;
				if (!more) { m_Stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator nested) { m_Stack.Push(nested); continue; }
				m_Wait = y;
				if (y is WaitForSeconds w) m_WaitUntil = Time.time + w.m_Seconds;
				return;
			}
			Stop();
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;
		public bool isDone { get { return m_Done; } }
	}
}
