/*
 * Adds press-and-hold timing and separate down and up events to a UI button. A left press records
 * the time and fires onDown. A left release sets _Hold when the press lasted longer than timer,
 * then fires onUp, so onUp listeners can tell a hold from a tap. While the button is pressed,
 * vertical scrolling is switched off on a ScrollRect three parents up.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
 
 [AddComponentMenu("Catlandia/HoldButton")]
public class HoldButton : Button
{
    [SerializeField] public bool _Hold;
    float downTime;

    protected HoldButton() {
    }

    public void StartTimer(){
        _Hold = false;
        downTime = Time.time;
    }

    public void EndTimer(){
        // The test is strictly greater than timer: with timer at 0.2, releasing 0.25 s after the
        // press sets _Hold, while exactly 0.2 s or less clears it.
        if(Time.time -downTime> timer){
            _Hold = true;
        } else {
            _Hold = false;
        }
        downTime = 0;
    }

    [Serializable]
    public class ButtonDownEvent : UnityEvent {}
    [SerializeField] private ButtonDownEvent _onDown = new ButtonDownEvent();
    public float timer = 0.2f;
 
    public override void OnPointerDown(PointerEventData eventData) {
        base.OnPointerDown(eventData);
        // This runs before the left-button check, so any pointer button turns off the ScrollRect's
        // vertical scrolling, and the matching release turns it back on.
        if(this.transform.parent.transform.parent.transform.parent != null && this.transform.parent.transform.parent.transform.parent.GetComponent<ScrollRect>() != null){
        this.transform.parent.transform.parent.transform.parent.GetComponent<ScrollRect>().vertical = false;
        }

        if (eventData.button != PointerEventData.InputButton.Left)
        return;
        
       StartTimer();
       _onDown.Invoke();
    }

 
    public ButtonDownEvent onDown {
        get { return _onDown; }
        set { _onDown = value; }
    }

    [Serializable]
    public class ButtonUpEvent : UnityEvent {}
    [SerializeField] private ButtonUpEvent _onUp = new ButtonUpEvent();
    public override void OnPointerUp(PointerEventData eventData) {
        base.OnPointerUp(eventData);
        if(this.transform.parent.transform.parent.transform.parent != null && this.transform.parent.transform.parent.transform.parent.GetComponent<ScrollRect>() != null){
        this.transform.parent.transform.parent.transform.parent.GetComponent<ScrollRect>().vertical = true;
        }

        if (eventData.button != PointerEventData.InputButton.Left)
        return;
        
       EndTimer();
       _onUp.Invoke();
    }
 
    public ButtonUpEvent onUp {
        get { return _onUp; }
        set { _onUp = value; }
    }
}
