/*
 * Two serializable records. GrowingInfo keeps per-level progress in PlayerPrefs under keys built
 * from the level number. Each getter creates its key as 0 if missing and refreshes the cached
 * field, and each setter updates the field and writes the value through. DeleteMonsterInfo pairs a
 * monsterId with a monsterLevel.
 */
using UnityEngine;

[System.Serializable]
   public class DeleteMonsterInfo 
   {
        public int monsterId;
        public int monsterLevel;
   }
 
[System.Serializable]
   public class GrowingInfo 
   {
        /// <summary>
        /// These public fields are cached copies, current only after the matching getter or setter
        /// has run.
        /// </summary>
        public int levelNum;
        public int times;
        public int highestScore;
        public int star;
        public int winTimes;
 
        public string keyTimes;
        public string keyScore;
        public string keyStar;
        public string keyWin;
        /// <summary>
        /// For level 3 the keys are level3Times, level3Score, level3Star and level3Win. Two objects
        /// made with the same number read and write the same stored values.
        /// </summary>
        public GrowingInfo(int value)
        {
               levelNum = value;
               keyTimes = ("level" + levelNum + "Times");
               keyScore = ("level" + levelNum + "Score");
               keyStar = ("level" + levelNum + "Star");
               keyWin = ("level" + levelNum + "Win");
        }
       
        public virtual int getWinTimes ()
        {
               // A missing key is stored as 0 before reading, so the first read for a new level
               // returns 0 and leaves the key set.
               if(!PlayerPrefs.HasKey(this.keyWin))
                       PlayerPrefs.SetInt(this.keyWin,0);
               this.winTimes = PlayerPrefs.GetInt(this.keyWin);
               return this.winTimes;
        }
       
        public virtual void setWinTimes ( int value  )  {
               this.winTimes = value;
               PlayerPrefs.SetInt(this.keyWin,this.winTimes);
        }
       
        public virtual int getStar ()
        {
               if(!PlayerPrefs.HasKey(this.keyStar))
                       PlayerPrefs.SetInt(this.keyStar,0);
               this.star = PlayerPrefs.GetInt(this.keyStar);
               return this.star;
        }
       
        public virtual void setStar ( int value  )  {
               this.star = value;
               PlayerPrefs.SetInt(this.keyStar,this.star);
        }
       
        public virtual int getTimes ()
        {
               if(!PlayerPrefs.HasKey(this.keyTimes))
                       PlayerPrefs.SetInt(this.keyTimes,0);
               this.times = PlayerPrefs.GetInt(this.keyTimes);
               return this.times;
        }
       
        public virtual void setTimes ( int value  )  {
               this.times = value;
               PlayerPrefs.SetInt(this.keyTimes,this.times);
        }
       
        public virtual int getHighestScore ()
        {
               if(!PlayerPrefs.HasKey(this.keyScore))
                       PlayerPrefs.SetInt(this.keyScore,0);
               this.highestScore = PlayerPrefs.GetInt(this.keyScore);
               return this.highestScore;
        }
       
        /// <summary>
        /// Writes the value without comparing it to the stored one, so callers must make sure a new
        /// score is actually higher.
        /// </summary>
        public virtual void setHighestScore ( int value  )  {
               this.highestScore = value;
               PlayerPrefs.SetInt(this.keyScore,this.highestScore);
        }

  }
