/*
 * Records the outcome of a played level and reads it back for the result screen. setResultInfo
 * updates win counts, unlocks the next level, works out stars and gold, and stores currentScore,
 * currentResult and currentReward before clearing per-game boosts. getResultInfo builds a
 * ResultInfo from those keys plus the level's GrowingInfo, so it should run after setResultInfo.
 */
using UnityEngine;

public class XyResultMsgImpl : ResultMsg {

	public virtual ResultInfo  getResultInfo()
	{
		ResultInfo resultInfo = new ResultInfo();
		PlayerInfo playerInfo = GameData.getPlayerMsg().getPlayerInfo();
		
		resultInfo.totalScore = PlayerPrefs.GetInt("currentScore");
		resultInfo.result = PlayerPrefs.GetInt("currentResult");
		
		resultInfo.rewardGold = PlayerPrefs.GetInt("currentReward");
		resultInfo.currentLevel = playerInfo.getTargetLevelId();
		
		GrowingInfo growingInfo = new GrowingInfo(resultInfo.currentLevel);
		resultInfo.star = growingInfo.getStar();
		resultInfo.highestScore = growingInfo.getHighestScore();
		
		// lastHighestScore is the old best saved before setResultInfo updated it, so a new record
		// is still detected after GrowingInfo already holds the new score.
		if(resultInfo.totalScore > PlayerPrefs.GetInt("lastHighestScore"))
		{
			resultInfo.breakRecode = true;
		}
			
		return resultInfo;
	}
	
	public virtual void  setResultInfo (int totalScore,bool isSuccess){
		
		PlayerPrefs.SetInt("totalGameTimes",PlayerPrefs.GetInt("totalGameTimes")+1);
	
		PlayerInfo playerInfo = GameData.getPlayerMsg().getPlayerInfo();
		GrowingInfo growingInfo = new GrowingInfo(playerInfo.getTargetLevelId());

		int star = 0;
		int gold = 0;
		
		int passBonus = 1;  //过关奖
		
		PlayerPrefs.SetInt("lastHighestScore",growingInfo.getHighestScore());	
		
		if(isSuccess){//成功
		
			if(!PlayerPrefs.HasKey("WinTimsLevel"+playerInfo.getTargetLevelId()) 
				|| PlayerPrefs.GetInt("WinTimsLevel"+playerInfo.getTargetLevelId()) == 0){
				
				PlayerPrefs.SetInt("WinTimsLevel"+playerInfo.getTargetLevelId(),1);//将赢的标志设置为赢过
				
				passBonus = GameData.getGameMsg().getRewardInfo(playerInfo.getTargetLevelId()).getNormalReward();
				
			}else{
				passBonus = GameData.getGameMsg().getRewardInfo(playerInfo.getTargetLevelId()).getNormalReward();
				PlayerPrefs.SetInt("WinTimsLevel"+playerInfo.getTargetLevelId(),PlayerPrefs.GetInt("WinTimsLevel"+playerInfo.getTargetLevelId())+1);
			}
			
			// The pass event is sent only on the first win of a level, when the counter has just
			// become 1.
			if(PlayerPrefs.GetInt("WinTimsLevel"+playerInfo.getTargetLevelId()) == 1){
				XyGamePay.setPassInfo(playerInfo.getTargetLevelId());
			}
				
			PlayerPrefs.SetInt("currentResult",1);
			
			// Only a win on the furthest unlocked level opens the next one; at levelTotle the last
			// level stays current, and replaying an earlier level reports no new level (0).
			if(playerInfo.getTargetLevelId() == playerInfo.getCurrentLevelId()){
				if(playerInfo.getTargetLevelId() < XyGameMsgImpl.levelTotle){
					playerInfo.setNewOpenLevelId(playerInfo.getTargetLevelId()+1);
					playerInfo.setCurrentLevelId(playerInfo.getTargetLevelId()+1);					
				}else{
					playerInfo.setNewOpenLevelId(playerInfo.getTargetLevelId());
					playerInfo.setCurrentLevelId(playerInfo.getTargetLevelId());					
				}
			}else{
				playerInfo.setNewOpenLevelId(0);//无新开
			}
			
			
			if(growingInfo.getWinTimes() == 0)//如果是第一次胜利
			{
				totalScore = totalScore*1;
			}
				
			int[] firstStars = new int[3];			
			firstStars[0] = GameData.getGameMsg().getRewardInfo(playerInfo.getTargetLevelId()).getFirstOneStar();
			firstStars[1] = GameData.getGameMsg().getRewardInfo(playerInfo.getTargetLevelId()).getFirstTwoStar();
			firstStars[2] = GameData.getGameMsg().getRewardInfo(playerInfo.getTargetLevelId()).getFirstThreeStar();				
						
			//得到星级
			if(GameData.getGameMsg().getRewardInfo(playerInfo.getTargetLevelId()).isScoreModle()){
				// With level score 1000, 1800 gives 3 stars, 1600 gives 2 and 1200 gives 1; 900
				// keeps the division result of 0.
				star = totalScore/GameData.getGameMsg().getLevelInfo(playerInfo.getTargetLevelId()).getScore();
				if(totalScore >= (GameData.getGameMsg().getLevelInfo(playerInfo.getTargetLevelId()).getScore()*1.75f)){
					star = 3;						
				}else if(totalScore >= (GameData.getGameMsg().getLevelInfo(playerInfo.getTargetLevelId()).getScore()*1.5f)){
					star = 2;						
				}else if(totalScore >= (GameData.getGameMsg().getLevelInfo(playerInfo.getTargetLevelId()).getScore()*1f)){
					star = 1;						
				}			
			}else{
				// With a base of 500, a score of 1200 gives 2 stars and 2000 is capped at 3.
				star = totalScore/GameData.getGameMsg().getRewardInfo(playerInfo.getTargetLevelId()).getStarBaseScore();
				if(star > 3){
					star = 3;
				}
			}
			
			//			计算首次得到奖励数量
			bool newStarRewarded = false;
			// Each star index not yet recorded for this level pays its first-time gold once, so a
			// first win with 2 stars earns firstStars[0] plus firstStars[1].
			for(int i= 0 ;i < star ;i++){				
				if(!PlayerPrefs.HasKey("level"+playerInfo.getTargetLevelId()+"Star"+(i+1))){						
					PlayerPrefs.SetInt("level"+playerInfo.getTargetLevelId()+"Star"+(i+1),1);
					newStarRewarded = true;
					gold += firstStars[i];//首通奖励的金币
				}
			}
				
			// With no new star, a 2-star win with normal reward 50 and base reward 20 earns
			// 2*50+20 = 120; zero stars earns just the base reward.
			if(!newStarRewarded){
				gold = star*passBonus +  GameData.getGameMsg().getRewardInfo(playerInfo.getTargetLevelId()).getBaseReward();
			}				
			
			if(totalScore > growingInfo.getHighestScore()){
				growingInfo.setHighestScore(totalScore);	
			}
				
			growingInfo.setWinTimes(growingInfo.getWinTimes()+1);//增加赢的次数
			
		}else{
				
			// A loss pays the fail reward, still raises the high score, and resets the win streak.
			gold = GameData.getGameMsg().getRewardInfo(playerInfo.getTargetLevelId()).getFailReward();

			if(totalScore > growingInfo.getHighestScore()){
				growingInfo.setHighestScore(totalScore);
			}
//			current level has lose		
							
			if(!PlayerPrefs.HasKey("firstFailTag")){
				PlayerPrefs.SetInt("firstFailTag",1);
			}			
				
			PlayerPrefs.SetInt("continuousWinTims",0);				
			star = 0;
			PlayerPrefs.SetInt("currentResult",0);

		}

		//增加总奖励金币数量				
		playerInfo.setGold(playerInfo.getGold()+gold);
		PlayerPrefs.SetInt("currentReward",gold);
		PlayerPrefs.SetInt("totalRewardGold",PlayerPrefs.GetInt("totalRewardGold")+gold);
			
		PlayerPrefs.SetInt("currentScore",totalScore); 		
		growingInfo.setStar(star);						
		
		// Clears skill choices and resets boosts so the next game starts without them.
		MyPrefs.SetIntArray("ChoiceSkills",new int[]{});	
		
		PlayerPrefs.SetInt("ExtendTime",0);
		PlayerPrefs.SetInt("ExtendStep",0);
		PlayerPrefs.SetInt("doubleSteps",1);
		PlayerPrefs.SetInt("doubleTimes",1);
	}
}
