/*
 * Sets level-select button and star textures for levels 1 to 8 on two menu scenes. On LoadLevel
 * each state is a string from Stuff.level_unlocked, and on LoadLevel2 it is a number from
 * Stuff.level_B. An unlocked state swaps the button to level_on and picks a star texture. A locked
 * state, or 0, only sets star_5. A value outside the listed ones leaves both textures untouched.
 */
using UnityEngine;
[System.Serializable]
public class levelunlockScript : MonoBehaviour {
 public Texture2D level_on;
 public Texture2D star_1;
 public Texture2D star_2;
 public Texture2D star_3;
 public Texture2D star_4;
 public Texture2D star_5;
 public int i;

 public void  Start (){
if (Application.loadedLevelName == "LoadLevel") {
i= 1;
// Index 0 is never read, so the array needs at least nine entries, and objects named stars1 to
// stars8 and button_loadlevel_1 to button_loadlevel_8 must be findable.
while ( i <= 8) {
var state = Stuff.level_unlocked[i];
if (state == "locked") {
GameObject.Find("stars" + i).guiTexture.texture= star_5;
}
else {
if (state == "1star") {
GameObject.Find("button_loadlevel_" + i).guiTexture.texture= level_on;
GameObject.Find("stars" + i).guiTexture.texture= star_1;
}
else {
if (state == "2star") {
GameObject.Find("button_loadlevel_" + i).guiTexture.texture= level_on;
GameObject.Find("stars" + i).guiTexture.texture= star_2;
}
else {
if (state == "3star") {
GameObject.Find("button_loadlevel_" + i).guiTexture.texture= level_on;
GameObject.Find("stars" + i).guiTexture.texture= star_3;
}
else {
if (state == "4star") {
GameObject.Find("button_loadlevel_" + i).guiTexture.texture= level_on;
GameObject.Find("stars" + i).guiTexture.texture= star_4;
}
else {
// An open level shows the same star_5 texture as a locked one and differs only by the lit button.
if (state == "open") {
GameObject.Find("button_loadlevel_" + i).guiTexture.texture= level_on;
GameObject.Find("stars" + i).guiTexture.texture= star_5;
}
}
}
}
}
}
i += 1;
}
}
if (Application.loadedLevelName == "LoadLevel2") {
i= 1;
while ( i <= 8) {
var state = Stuff.level_B[i];
// Numbers map straight to star counts. For example, state 3 gives level_on and star_3, while 5
// shows star_5 with the button lit.
if (state == 0) {
GameObject.Find("stars" + i).guiTexture.texture= star_5;
}
else {
if (state == 1) {
GameObject.Find("button_loadlevel_" + i).guiTexture.texture= level_on;
GameObject.Find("stars" + i).guiTexture.texture= star_1;
}
else {
if (state == 2) {
GameObject.Find("button_loadlevel_" + i).guiTexture.texture= level_on;
GameObject.Find("stars" + i).guiTexture.texture= star_2;
}
else {
if (state == 3) {
GameObject.Find("button_loadlevel_" + i).guiTexture.texture= level_on;
GameObject.Find("stars" + i).guiTexture.texture= star_3;
}
else {
if (state == 4) {
GameObject.Find("button_loadlevel_" + i).guiTexture.texture= level_on;
GameObject.Find("stars" + i).guiTexture.texture= star_4;
}
else {
if (state == 5) {
GameObject.Find("button_loadlevel_" + i).guiTexture.texture= level_on;
GameObject.Find("stars" + i).guiTexture.texture= star_5;
}
}
}
}
}
}
i += 1;
}
}
}
}
