/*
 * Central audio hub: a single scene instance, reached through the static instance field, holds the
 * clips. Background music plays on this object's own AudioSource; SoundStatefunction chooses the
 * clip and Update fades it out or in through two flags. Each one-shot effect goes through
 * AudioSource.PlayClipAtPoint. Effects are gated on gameManager.instance.sfx and background music
 * on gameManager.instance.sound, and Start can switch both off from saved PlayerPrefs. The fault
 * and failed-serve events call scoreEvent, which plays one clip at once and a second one after a
 * delay, passing the second index through the shared field k.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
   /// <summary>
   /// Set in Awake; if more than one SoundManager exists, other scripts reach the one that woke
   /// last.
   /// </summary>
   public static SoundManager instance;

  public AudioClip addCoinSound;
  public AudioClip BallBounceSound; 
  public AudioClip AIBallReturnSound; 
  public AudioClip BallHitNetSound; 
  public AudioClip BallHitEnvSound; 
  public AudioClip BallGenerationsound; 
  public AudioClip machineBallSound;
  public AudioClip serveUnsucessSound;
  public AudioClip faultSound;
  public AudioClip targetBreakSound;
  public AudioClip guiSound;
  public AudioClip gamePlaySound;
  public AudioClip DeuceSound;
  public AudioClip ClapSound;

  public AudioClip evlatecSound;
  public AudioClip[] levelStateSound;
  public AudioClip[] AdvantageSound;
  public AudioClip[] GameOverSound;
  public AudioClip normalButtonSound;
  public AudioClip upgradeButtonSound;
  public AudioClip upgradeFullButtonSound;
  public AudioClip highScoreSound;
  public AudioClip whooseSound;
  public AudioClip whooseTitleSound;


  /// <summary>
  /// Private fields are not serialized, so these initialisers are the working volumes unless Awake
  /// overrides them. Each is passed to PlayClipAtPoint as its volume scale.
  /// </summary>
  private float normalButtonVolume = 1;
  private float purchageSuccessfulVolume = 1;
  private float highScoreVolume = 1;
  private float whoosVolume = 1;
  private float whoosTitleVolume= 1;
  /// <summary>
  /// Used for both halves of the score announcement and not changed in Awake, so it stays at 2.
  /// </summary>
  private float scoreSoundVolume= 2;

   public AudioClip[] ShotSound;
   public AudioClip[] scoreSound; 
   public  AudioClip[] ClockSound; 
   public  AudioClip[] boradbreakingSound;
   /// <summary>
   /// Parallel to ShotSound: ShotEvent plays ShotSound[i] at ShotSoundVolume[i], so both arrays
   /// need at least i+1 entries.
   /// </summary>
   public float[] ShotSoundVolume;

   public  AudioClip purchaseSuccessfull;

   public enum soundstateInGame
   {
       gameplay,
        gui,
        evlatec
   }
   bool soundflag = false;
   bool soundvolumeflag =false;

   /// <summary>
   /// Adds up elapsed time during a fade-out and goes back to 0 when the fade ends.
   /// </summary>
   float soundtransitionTimer = 0;
   /// <summary>
   /// Index of the second score clip; scoreEvent writes it and DelayedScoreSound reads it later, so
   /// calls share it.
   /// </summary>
   int k = 0;

   public soundstateInGame soundState;   


   private void Awake()
   {
       instance = this;
       normalButtonVolume = 1f;
       // Both whoosh effects play at half volume.
       whoosVolume = 0.5f;
       whoosTitleVolume = 0.5f;
   }

   void Start()
    {
       // A saved "Music_0" turns off the sfx gate checked by the effect methods below. A saved
       // "Sound_0" turns off the sound gate and stops the background AudioSource at once.
       if(PlayerPrefs.GetString("MusicValues")=="Music_0")
       {
           gameManager.instance.sfx=0;
       }

       if(PlayerPrefs.GetString("SoundValues")=="Sound_0")
       {
           gameManager.instance.sound=0;
           GetComponent<AudioSource>().Stop();
       }
    }

    IEnumerator checkSound()
    {
        yield return new WaitForEndOfFrame();
    } 
   
   
   
   void Update()
   {
       // Fade-out lowers the volume by 0.01 per frame, so going from 1 to 0 takes 100 frames, and
       // reaching 0 ends it. The rate follows the frame rate, not Time.deltaTime.
       if(soundflag==true)
       {
           soundtransitionTimer+=Time.deltaTime;
           this.GetComponent<AudioSource>().volume -= 0.01f;
           if(this.GetComponent<AudioSource>().volume<=0)
           {
            soundflag = false;
            soundtransitionTimer = 0;    
           }
       }

        // Fade-in raises the volume by 0.1 per frame, so going from 0 to 1 takes 10 frames, and
        // reaching 1 ends it.
        if(soundvolumeflag == true)
        {
            this.GetComponent<AudioSource>().volume += .1f;
            if(this.GetComponent<AudioSource>().volume>=1)
            {
             
             soundvolumeflag = false;
            }

        }


    }

    /// <summary>
    /// Swaps the background clip on this object's AudioSource and restarts it from the beginning.
    /// When gameManager.instance.sound is not 1 it does nothing, and the current clip is left as it
    /// is.
    /// </summary>
    public void SoundStatefunction(soundstateInGame  soundStatevar)
    {
      if(gameManager.instance.sound==1)
      {

          if(soundStatevar ==soundstateInGame.gui )
          {
              GetComponent<AudioSource>().clip = guiSound;
              GetComponent<AudioSource>().Play();
              return;
          }
          if(soundStatevar ==soundstateInGame.gameplay)
          {
            
              GetComponent<AudioSource>().clip = gamePlaySound;
              GetComponent<AudioSource>().Play();
              return;
          }
          if(soundStatevar==soundstateInGame.evlatec)
          {
              GetComponent<AudioSource>().clip = evlatecSound;
              GetComponent<AudioSource>().Play();
              return;
          }

      }   
    }

   /// <summary>
   /// The effect methods below share one pattern: skip if the clip is unassigned, play only when
   /// gameManager.instance.sfx is 1, and let PlayClipAtPoint create a temporary audio object at the
   /// given position that is removed once the clip ends.
   /// </summary>
   public void AddCoinsEvent()
   {
       if(addCoinSound!= null )
       {
        if(gameManager.instance.sfx==1)
        {
           AudioSource.PlayClipAtPoint(addCoinSound,Vector3.zero,1f);
        }
       }
    }

     /// <summary>
     /// i must be a valid index into ClockSound; the null check covers only the array itself.
     /// </summary>
     public void RunningClockEvent(int i)
    {
           if(ClockSound!= null)
           {
            if(gameManager.instance.sfx==1)
            {
                AudioSource.PlayClipAtPoint(ClockSound[i],Vector3.zero,.5f);
            }
           }
       
    }

    public void NormalButtonSoundEvent()
    {
      if(normalButtonSound!=null)
       {
        if(gameManager.instance.sfx==1)
        {
           AudioSource.PlayClipAtPoint(normalButtonSound, new Vector3(0,0,-18),normalButtonVolume);
        }
      }
    }

    public void PurchaseSuccessfullEvent()
    {
      if(purchaseSuccessfull!=null)
       {
        if(gameManager.instance.sfx==1)
        {
           AudioSource.PlayClipAtPoint(purchaseSuccessfull,Vector3.zero,purchageSuccessfulVolume);
        }
      }
    }

    public void HighScoreEvent()
    {
       if(highScoreSound!=null)
       {
        if(gameManager.instance.sfx==1)
        {
           AudioSource.PlayClipAtPoint(highScoreSound,Vector3.zero,highScoreVolume);
        }
      }
    }

     /// <summary>
     /// Index 1 plays the whoosh under the sfx gate, index 0 plays the title whoosh under the sound
     /// gate, and any other index plays nothing.
     /// </summary>
     public void WhooseEvent(int index)
    {
       if(whooseSound!=null)
       {
        if(gameManager.instance.sfx==1 && index==1)
        {
           AudioSource.PlayClipAtPoint(whooseSound,Vector3.zero,whoosVolume);
        }
       }

        if(whooseTitleSound!=null)
       {
        if(gameManager.instance.sound==1 &&index ==0)
        {
           AudioSource.PlayClipAtPoint(whooseTitleSound,Vector3.zero,whoosTitleVolume);
        }
      }
    }


    public void BallGenerationEvent(Vector3 pos)
    {
     if(BallGenerationsound!=null)
       {
        if(gameManager.instance.sfx==1)
        {
           AudioSource.PlayClipAtPoint(BallGenerationsound,pos,1f);
        }
      }
    }

   /// <summary>
   /// The ball, net, environment, AI return and target events take both position and volume from
   /// the caller rather than using fixed values.
   /// </summary>
   public void BallBounceEvent(Vector3 pos, float volume )
   {
     if(BallBounceSound!=null)
       {
        if(gameManager.instance.sfx==1)
        {
           AudioSource.PlayClipAtPoint(BallBounceSound,pos,volume);
        }
      }
   }

    public void BallHitNetEvent(Vector3 pos, float volume)
   {
     if(BallHitNetSound!=null)
       {
        if(gameManager.instance.sfx==1)
        {
           AudioSource.PlayClipAtPoint(BallHitNetSound,pos,volume);
        }
      }
   }

    public void BallHitEnvEvent(Vector3 pos, float volume)
   {
     if(BallHitEnvSound!=null)
       {
        if(gameManager.instance.sfx==1)
        {
           AudioSource.PlayClipAtPoint(BallHitEnvSound,pos,volume);
        }
      }
   }

    public void AIBallReturnEvent(Vector3 pos, float volume)
   {
     if(AIBallReturnSound!=null)
       {
        if(gameManager.instance.sfx==1)
        {
           AudioSource.PlayClipAtPoint(AIBallReturnSound,pos,volume);
        }
      }
   }

   public void ClapEvent()
   {
     if(ClapSound!=null)
       {
        if(gameManager.instance.sfx==1)
        {
           AudioSource.PlayClipAtPoint(ClapSound,Vector3.zero,1f);
        }
      }
   }

   /// <summary>
   /// Here the null check is on the element, so ShotSound itself must be assigned and i must be in
   /// range.
   /// </summary>
   public void ShotEvent(int i,Vector3 pos)
   {
      if(ShotSound[i]!=null)
       {
        if(gameManager.instance.sfx==1)
        {
           AudioSource.PlayClipAtPoint(ShotSound[i],pos,ShotSoundVolume[i]);
        }
      }
   }

   public void machineBallEvent(float volume,Vector3 pos)
   {
    if(machineBallSound!=null)
       {
        if(gameManager.instance.sfx==1)
        {
           AudioSource.PlayClipAtPoint(machineBallSound,pos,volume);
        }
    }
   }

   /// <summary>
   /// i must be in range for GameOverSound; only the array is checked for null.
   /// </summary>
   public void GameOverEvent(int i)
   {
    if(GameOverSound!= null )
    {
     if(gameManager.instance.sfx==1)
     {
       AudioSource.PlayClipAtPoint(GameOverSound[i],Vector3.zero,1f);
     }
    }
   }

   public void boardBreakingEvent(Vector3 pos,int i)
   {
     if(boradbreakingSound!= null )
    {
     if(gameManager.instance.sfx==1)
     {
       AudioSource.PlayClipAtPoint(boradbreakingSound[i],pos,1f);
     }
    }
   }

   public void serveUnsucessEvent()
   {
       if(serveUnsucessSound!=null)
         {
             if(gameManager.instance.sfx==1)
              {
               AudioSource.PlayClipAtPoint(serveUnsucessSound,Vector3.zero,1f);
               // The current score indices from scoreManager are announced right after the fault
               // clip, and only under the same sfx gate.
               scoreEvent(scoreManager.instance.i,scoreManager.instance.j);
              }
         }
   }

   public void faultEvent()
   {
       if(faultSound!=null)
         {
              if(gameManager.instance.sfx==1)
              {
               AudioSource.PlayClipAtPoint(faultSound,Vector3.zero,1f);
               scoreEvent(scoreManager.instance.i,scoreManager.instance.j);
              }
         }

   }

   public void DeuceEvent()
   {
       if(DeuceSound!=null)
       {
           if(gameManager.instance.sfx==1)
           {
           }
       }

   }

   public void AdvantageEvent(int i)
   {
    if(AdvantageSound!=null)
       {
           if(gameManager.instance.sfx==1)
           {
           }
       }
   }
    /// <summary>
    /// Reads scoreManager's indices after the wait, so the announced score is the one current when
    /// the delay ends, not when it began.
    /// </summary>
    IEnumerator delayAdvantageScoreEvant(float yieldTime)
    {
        yield return new WaitForSeconds(yieldTime);
       scoreEvent(scoreManager.instance.i,scoreManager.instance.j);
    }

   /// <summary>
   /// Announces a score as two clips: scoreSound[i] at once, then scoreSound[k] 0.8 s later.
   /// Unequal values set k to j and equal values set k to 4. For example, i=1, j=3 plays clips 1
   /// then 3, while i=j=2 plays clips 2 then 4, so ties need at least five entries.
   /// </summary>
   public void scoreEvent(int i , int j)
   {
       if(i!=j)
       k = j;
       else if(i==j)
       k = 4;

       // The delayed clip is scheduled only when the first clip plays, since both sit under the
       // same sfx gate.
       if(scoreSound[i]!=null && scoreSound[j]!=null)
       {
           if(gameManager.instance.sfx==1)
           {
           AudioSource.PlayClipAtPoint(scoreSound[i],Vector3.zero,scoreSoundVolume);
           
           StartCoroutine(DelayedScoreSound(0.8f));
           }
       }

   }

     /// <summary>
     /// Reads k when the wait ends, so a second scoreEvent within 0.8 s changes which clip this
     /// pending call plays. It does not recheck sfx, and it stops if this object is deactivated or
     /// destroyed first.
     /// </summary>
     IEnumerator DelayedScoreSound(float yieldTime)
    {
        yield return new WaitForSeconds(yieldTime);
        AudioSource.PlayClipAtPoint(scoreSound[k],Vector3.zero,scoreSoundVolume);
    }

   public void targetBreakEvent(Vector3 pos, float volume)
   {
       if(targetBreakSound!=null)
       {
           if(gameManager.instance.sfx==1)
           {
            AudioSource.PlayClipAtPoint(targetBreakSound,pos,volume);
           }

       }
   }

   /// <summary>
   /// Waits one second, then loads the gameplay clip and starts it with the fade-in flag set, so
   /// Update raises the volume from its current level.
   /// </summary>
   IEnumerator assignGamePlaySound()
   {
       yield  return  new WaitForSeconds(1f);
       this.GetComponent<AudioSource>().clip = gamePlaySound;
       soundvolumeflag = true;
       this.GetComponent<AudioSource>().Play();
   }

    /// <summary>
    /// Same sequence as above, using the GUI clip.
    /// </summary>
    IEnumerator assignGUISound()
   {
       yield  return  new WaitForSeconds(1f);
       this.GetComponent<AudioSource>().clip = guiSound;
       soundvolumeflag = true;
      this.GetComponent<AudioSource>().Play();
   }


}
