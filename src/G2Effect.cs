/*
 * Sweeps a particle effect diagonally across an orthographic camera's view and calls back when
 * done. Init takes the view's top-left corner and a normalized down-right direction. beginToPlay
 * starts emission at m_left along that line and eases toward m_right, covering a fraction
 * Time.deltaTime * 2 of the remaining gap per step. It stops once within 0.5 units.
 */
using UnityEngine;
using System.Collections;
using System;
public class G2Effect : MonoBehaviour {
    private Vector3 m_dir;
    private Vector3 m_topleft;
    public float m_left = -2.38f;
    public float m_right = 15.67f;
    private void Start() {
        Init();
    }
    public IEnumerator beginToPlay(Action ok) {
        IWSound.pingtu_texiao_jieduanxing();
        particleSystem.enableEmission = true;
        if(!particleSystem.isPlaying) {
            particleSystem.Play();
        }
        transform.position = m_topleft + m_left * m_dir;
        var des = m_topleft + m_right*m_dir;
        while(Vector3.Distance(transform.position,des)>0.5f) {
            transform.position = Vector3.Lerp(transform.position, des, Time.deltaTime * 2);
            yield return new WaitForSeconds(0.016f);
        }
        particleSystem.enableEmission = false;
        ok();
    }
    void Init() {
        var cam = Camera.main;
        var h = cam.orthographicSize;
        var w = h * cam.aspect;
        m_topleft = new Vector3(-w, h, -5);
        m_dir = new Vector3(w, -h,  -5);
        m_dir.Normalize();
    }
}
