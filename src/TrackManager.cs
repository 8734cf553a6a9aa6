/*
 * Crossfades between several AudioSources by driving their volumes. Start gives defaultTrack full
 * volume and silences the rest. Play by name looks up the first track whose GameObject has that
 * name and hands its index to Play by index. That method marks the incoming track and the still
 * audible one as outgoing, then arms the fade timer. Update moves volume from outgoing to incoming
 * each frame until the timer runs out.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TrackManager : MonoBehaviour {

      public AudioSource[] tracks = new AudioSource[1];
      public int defaultTrack = 0;
   
      private float totalFadeTime = 0;
      private float fadeTime = 0;
      private int inTrack = -1;
      private int outTrack = -1;
      
   public void Update() {
      if (fadeTime > 0) {
         // With a 2 second fade and 1.5 seconds left, timeScale is 0.75, so outgoing plays at 0.75
         // and incoming at 0.25.
         float timeScale = fadeTime/totalFadeTime;
         float amountIn = 1 -timeScale;
         tracks[outTrack].volume = timeScale;
         tracks[inTrack].volume = amountIn;
         fadeTime -= Time.deltaTime;
         // The ratio is taken before deltaTime is subtracted, so it never reaches the ends; this
         // snaps both volumes to exactly 0 and 1.
         if (fadeTime <= 0) {
            tracks[outTrack].volume = 0;
            tracks[inTrack].volume = 1;
         }
      }
   }
   
   
   
   public void Start() {
   
      for ( int i = 0; i < tracks.Length; i++) {
      
         if (i == defaultTrack) {
            tracks[i].volume = 1;
         } else {
            tracks[i].volume = 0;
         }//if

 
      }//for
      
   
   }//Start
   
   public void Play(string trackName) {
      Play(trackName, 0);
   }
   
   public void Play(string trackName, float fade) {
      int i = 0;
      bool found = false;
      while (i < tracks.Length && !found) {
         if (tracks[i].gameObject.name == trackName) {
            found = true;
            Play(i, fade);
         }
         i++;
      }//while
      if (!found) throw new Exception("Error: Track "+trackName+" not found @ "+name);
   }
      
   
   
   public void Play(int trackNum, float fade) {
      int i = 0;
      int tracksSet = 0;
      for (i=0; i<tracks.Length; i++) {
         if (i == trackNum) {
            inTrack = i;
            tracksSet++;
         } else {
            
            if (tracks[i].volume != 0) { // note: this must be strictly != NOT > ... the volume can be set outside this class after init
               outTrack = i;
               tracksSet++;
            } else {
               tracks[i].volume = 0;
            }
          }//if
      }//for
      if (fade != 0) {
         // The fade starts only when tracksSet is exactly 2, meaning one incoming and one audible
         // outgoing track.
         if (tracksSet == 2) {
            totalFadeTime = fade;
            fadeTime = fade;
         } else {
            throw new Exception("Error: Track "+trackNum+" not found @ "+name);
         }
      } else {
         // A zero fade clears the timer and both indices, so Update stops touching the volumes.
         totalFadeTime = 0;
         fadeTime = 0;
         inTrack = -1;
         outTrack = -1;
      }
      
   
   }//PlayTrack
   
   

      public void Main() {
      }
}
