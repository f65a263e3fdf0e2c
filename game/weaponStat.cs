/*
 * Shows the details of one store item when its GUITexture is touched. The item name goes into
 * Info_title, a fixed description into Info_description, and an ARMED or LOCKED status line with
 * the item's stats into Info_status. Each instance carries its own buttonID, which must equal one
 * of the switch labels, and the object's z position decides the status. The three text objects are
 * looked up by name on every hit, so each must exist in the scene or the lookup's result is null.
 */
using UnityEngine;

public class weaponStat : MonoBehaviour {
  
  /// <summary>
  /// Must match a case label exactly, including capitals and spaces, for example "Fire Bomb"; any
  /// other value updates the title but leaves the description unchanged.
  /// </summary>
  public string buttonID;
  /// <summary>
  /// Filled by the switch and appended to the status line. For an unmatched buttonID it still holds
  /// the inspector value or the one left by an earlier hit on this object.
  /// </summary>
  public string stats;
  private GUITexture gui;
  private static System.Collections.Generic.Dictionary<string,int> dp;
  // Use this for initialization
  public void Start ()
  {
    gui = (GUITexture)GetComponent(typeof(GUITexture));
  }
   
  public void Update ()
  {
    int i = 0;
    // Runs for each touch inside the texture on every frame the touch lasts, so a held finger
    // rewrites the same texts each frame with identical results.
    while (i < Input.touchCount)
    {
      Touch touch = Input.GetTouch(i);
      // ### Do something with the touch ###
      if( gui.HitTest( touch.position ) == true )
      {
        
        // Concatenating with an empty string turns a null buttonID into an empty title instead of
        // passing null.
        GameObject.Find("Info_title").guiText.text = "" + buttonID;
        // Each case sets the description text and the stats string; with no default case, an
        // unknown ID changes only the title and the status line.
        switch (buttonID)
        {
          case "Magnum Bullets":
          // The embedded \n sequences set where the displayed description breaks into lines.
          GameObject.Find("Info_description").guiText.text = "These bullets pack twice the punch of normal " +
            "\nbullets and fly faster.  Unfortunately, " +
            "\nbecause of their size, you can only hold " +
            "\n15 per clip.";
          stats = "Damage: 10   Amount per clip: 15";
          break;
          case "Electron Bullets":
          GameObject.Find("Info_description").guiText.text = "Made of highly charged electrons, these bullets " +
            "\ncan drop down, bounce and even climb walls to " +
            "\nfind it's target.  They are great for raining " +
            "\ndown on bad beans.";
          stats = "Damage: 10   Amount per clip: 20";
          break;
          case "Fire Bullets":
          GameObject.Find("Info_description").guiText.text = "More powerful and faster than Magnum Bullets, " +
            "\nmany bad beans have called these bullets " +
            "\n'Red Dragon Spit'.  Yep, they sure do hurt.";
          stats = "Damage: 15   Amount per clip: 20";
          break;
          case "Exploding Bullets":
          GameObject.Find("Info_description").guiText.text = "These bullets are slow, but pack quite a wallop. " +
            "\nIf you want to intimidate some bad beans, " +
            "\nthis is your bullet.";
          stats = "Damage: 25   Amount per clip: 20";
          break;
          case "Grenades":
          GameObject.Find("Info_description").guiText.text = "Extremely powerful.  Not many beans can survive " +
            "\na direct blast from a grenade.  They are best " +
            "\nused for raining down on bad beans below, or " +
            "\nlobbed over obstacles for a deadly game of catch.";
          stats = "Damage: 50 + shrapnel   Amount per clip: 20";
          break;
          case "Photon Bullets":
          GameObject.Find("Info_description").guiText.text = "Straight out of science fiction, these bullets will " +
            "\nfend off killer robots from outer space.  Just " +
            "\nthink of what they will do to bad beans.";
          stats = "Damage: 30   Amount per clip: 50";
          break;
          case "Rockets":
          GameObject.Find("Info_description").guiText.text = "Rockets coming out of a hand gun?  Yeah, and " +
            "\nyou probably don't want to be standing in the " +
            "\nway.  These rockets have powerful explosions " +
            "\nwith jet fire shrapnel.  Also great for " +
            "\ncelebrating the 4th of July.";
          stats = "Damage: 60 + fireballs   Amount per clip: 25";
          break;
          case "Beam Splitter Laser":
          GameObject.Find("Info_description").guiText.text = "This weapon is almost unfair to have.  When the " +
            "\nultra dense laser hits a target, it splits into " +
            "\n8 seperate beams firing in all directions.  " +
            "\nGreat for impressing your friends with trick shots.";
          stats = "Damage: 60 for each beam   Amount per clip: 25";
          break;
          case "Fire Bomb":
          GameObject.Find("Info_description").guiText.text = "Also know as the Infernal Hurricane.  When this " +
            "\nmonster explodes, it launches out meteors of fire.  " +
            "\nNo one has seen it and lived to tell about it, " +
            "\nunless you're the one who's throwing it.";
          stats = "Damage: 100 + meteors   Amount per clip: 10";
          break;
          case "Triple Jump":
          GameObject.Find("Info_description").guiText.text = "Attain superhero-like powers with the ability to " +
            "\njump 3 times without touching the ground.  These " +
            "\nbad beans will think they have seen a ghost.";
          stats = "Jumps: 3";
          break;
          case "Health Power Up":
          GameObject.Find("Info_description").guiText.text = "Tired of feeling like a wimp when a hail of " +
            "\nbullets come flying at you.  Now you can " +
            "\ntoughen yourself up.  Start every new life " +
            "\nwith 150 health points instead of 100.";
          stats = "Health Points: 150";
          break;
          case "Buckshot":
          GameObject.Find("Info_description").guiText.text = "When Bad Beans are too close for comfort, " +
            "\nyou can disperse them quickly with this burst weapon.  " +
            "\nEach pellet spreads out and does 5 damage, " +
            "\nor a combined damage of 25.";
          // The combined figures in spread-weapon descriptions, such as 25 here and 75 for Fire
          // Blast, are written into the text, not computed from the stats.
          stats = "Damage: 5 per pellet   Amount per clip: 25";
          break;
          case "Fire Blast":
          GameObject.Find("Info_description").guiText.text = "Don't worry about aiming with this spread weapon. " +
            "\nOne blast will scare off a lot of folks.\nHit one target with all 5 fireballs for a " +
            "\ncombined damage of 75.";
          stats = "Damage: 15 per fireball   Amount per clip: 25";
          break;
          case "Cluster Blast":
          GameObject.Find("Info_description").guiText.text = "This is a ridiculous weapon.  It launches 5 " +
            "\ngrenades for 50 damage each.  When they explode,\neach grenade launches out shrapnel that does an\nadditional 50 damage.  Combined damage over 500!";
          stats = "Damage: 50-150 per grenade   Amount per clip: 25";
          break;
        }
        // Compares z exactly: only an object placed at exactly -1 shows ARMED, and anything else,
        // including -0.999, shows LOCKED. Moving these objects in depth therefore changes the
        // status shown.
        if (this.transform.position.z == -1)
        {
          GameObject.Find("Info_status").guiText.text = "Status: ARMED   " + stats;
        }
        else
        {
          GameObject.Find("Info_status").guiText.text = "Status: LOCKED   " + stats;
        }
      }
      ++i;
     }
   }
}
