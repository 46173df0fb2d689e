/*
 * Lines up ten spheres along x from -6 to 7.5 and, on a left click, sends a wave through them.
 * Each sphere's coroutine waits index * SingleTimeLength / mLength, then raises the sphere by
 * mCurver times PF over SingleTimeLength and drops it back. With the defaults, sphere 9 starts
 * after 0.9 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TestDotween : MonoBehaviour
{

		public AnimationCurve mCurver;

		public float SingleTimeLength = 1;

		public float PF = 5;

		private List<Transform> mLists = new List<Transform> ();

		private int mLength;

		private bool mIsWaving = false;

		// Use this for initialization
		void Start ()
		{
				for (int i = 0; i < 10; i++) {
						GameObject sphere = GameObject.CreatePrimitive(PrimitiveType.Sphere);
						sphere.transform.position = new Vector3(-6.0f + i*1.5f, 0, 0);
						mLists.Add(sphere.transform);
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
		// mIsWaving blocks a new wave until the current one reports that it is finished.
		if(!mIsWaving && Input.GetMouseButtonDown(0))
		{
			StartFunc();
			}
		}

		void StartFunc ()
		{
			mIsWaving = true;
			int count = mLists.Count;
			mLength = count;
			for (int i = 0; i < count; i++) {
				// The callback clears mIsWaving only for the last index, the sphere that starts
				// latest.
				StartCoroutine (StartWave (i, mLists [i], delegate(int index) {
					if(index == count - 1)
					{
						mIsWaving = false;
					}
				}));
			}
		}

		IEnumerator StartWave (int index, Transform self, Action<int> onDone)
		{
		
				yield return new WaitForSeconds (index * SingleTimeLength / mLength);
				float maxT = SingleTimeLength;
				Vector3 pos = self.position;
				float time = 0;
				while (true) {
						yield return new WaitForEndOfFrame ();
						time += Time.deltaTime;
						float p = time / maxT;
						self.position = pos + Vector3.up * mCurver.Evaluate (Mathf.Clamp01 (p)) * PF;
						// On the frame that passes p = 1, the curve is evaluated at the clamped
						// value 1, and the sphere is then reset to its start position.
						if (p > 1.0f) {
								self.position = pos;
								break;
						}
				}
				onDone.Invoke (index);
		}

	
}
