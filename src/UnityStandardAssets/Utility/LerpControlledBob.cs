/*
 * Produces a vertical offset that eases from 0 to BobAmount and back over two BobDuration spans; a
 * caller starts DoBobCycle as a coroutine and reads Offset() while it runs.
 */
using System.Collections;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	[System.Serializable]
	public class LerpControlledBob
	{
		public float BobDuration;
		public float BobAmount;

		private float m_Offset = 0f;

		public float Offset()
		{
			return m_Offset;
		}

		public IEnumerator DoBobCycle()
		{
			// make the camera move down slightly
			float t = 0f;
			// Time advances by Time.deltaTime once per physics step; with BobDuration 0.2 and
			// BobAmount 0.1, the offset is 0.05 at t = 0.1.
			while (t < BobDuration)
			{
				m_Offset = Mathf.Lerp(0f, BobAmount, t/BobDuration);
				t += Time.deltaTime;
				yield return new WaitForFixedUpdate();
			}
	
			// make it move back to neutral
			t = 0f;
			while (t < BobDuration)
			{
				m_Offset = Mathf.Lerp(BobAmount, 0f, t/BobDuration);
				t += Time.deltaTime;
				yield return new WaitForFixedUpdate();
			}
			// The loop stops before t reaches BobDuration, so this snaps the offset exactly back
			// to neutral.
			m_Offset = 0f;
		}
	}
}
