/*
 * Plays the Sound clip when the pointer enters this object, but only if the object has a Button
 * that is interactable. The clip plays through the object's AudioSource, and one is added if none
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
namespace Assets.Scripts
{
    public class HoverUIButtonPlaySound : MonoBehaviour, IPointerEnterHandler
    {
        public AudioClip Sound;
        public void OnPointerEnter(PointerEventData eventData)
        {
            Button UIButton = GetComponent<Button>();
            if (UIButton == null)
                return;
            if (UIButton.interactable == false)
                return;

            AudioSource Buttonsource = GetComponent<AudioSource>();
            if (Buttonsource == null)
            {
                Buttonsource = gameObject.AddComponent<AudioSource>();
            }

            // A clip that is still playing is not restarted, so hovering over the button again
            // quickly does not cut the sound off. The spatialBlend of 0 makes the sound 2D.
            if (Buttonsource.isPlaying == false)
            {
                Buttonsource.spatialBlend = 0;
                Buttonsource.playOnAwake = false;
                Buttonsource.clip = Sound;
                Buttonsource.Play();              
                print("已播放音频");
            }
        }
    }
}
