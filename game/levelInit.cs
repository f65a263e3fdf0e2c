/*
 * Resets the shared Stuff state when a level scene loads. Awake refills every ammo slot from its
 * maximum and applies bought bonus items: slot 1 sets multijump to 3, and slot 2 raises max health
 * from 100 to 150. It then restores health and lives, stores the scene name in lastlevel and
 * zeroes the per-level counters. Start runs after Awake, so its survival check sees the name just
 * stored.
 */
using UnityEngine;
using System;
[System.Serializable]
public class levelInit : MonoBehaviour {

 public void  Awake (){
var i= 0;
while ( i < Stuff.weapon_ammo.Length) {
Stuff.weapon_ammo[i]= Stuff.max_weapon_ammo[i];
i++;
}
var x= 0;
while ( x < Stuff.new_weapon_ammo.Length) {
Stuff.new_weapon_ammo[x]= Stuff.max_new_weapon_ammo[x];
x++;
}
if ((Stuff.bonus_items[1] as String) == "bought") {
Stuff.bought_multijump= 3;
}
if ((Stuff.bonus_items[2] as String) == "bought") {
Stuff.max_health= 150;
}
else {
Stuff.max_health= 100;
}
Stuff.health= Stuff.max_health;
Stuff.lives= Stuff.max_lives;
Stuff.lastlevel= Application.loadedLevelName;
Stuff.level_goal= false;
Stuff.level_deaths= 0;
Stuff.level_kills= 0;
Stuff.bodycount= 0;
Stuff.shots_fired= 0;
Stuff.shots_hit= 0;
Stuff.kb_hit= false;
Stuff.time_survival= 0;
Stuff.gold_deposited= 0;
Stuff.level_awarded_gold= 0;
Time.timeScale= 1;
// Screens narrower than 600 pixels get weaker gravity than Unity's default of -9.81.
if (Screen.width < 600) {
Physics.gravity= new Vector3(0, -5.9f, 0);
}
}

 public void  Start (){
if ((Stuff.bonus_items[1] as String) == "bought") {
Stuff.bought_multijump= 3;
}
// Layer 15 stops colliding with layers 2, 8, 9 and 10.
Physics.IgnoreLayerCollision(15, 2, true);
Physics.IgnoreLayerCollision(15, 8, true);
Physics.IgnoreLayerCollision(15, 9, true);
Physics.IgnoreLayerCollision(15, 10, true);
if (Stuff.lastlevel == "survival01" || Stuff.lastlevel == "survival02" || Stuff.lastlevel == "survival03") {
Stuff.lives= 0;
}
Application.targetFrameRate = 45;
}
}
