/*
 * Starts paging on Start and opens the same external web page whichever item is selected.
 */
using UnityEngine;

public class ScrollMenuItemManager:ScrollAndPaging{

    void Start(){
        InitScroll();
    }
    
 public override void OnSelectedEvent(GUIItem item){
          Application.OpenURL("http://www.google.com");
 }
}
