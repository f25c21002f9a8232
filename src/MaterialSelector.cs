/*
 * After each scene load, copies colours into the shared current ball, block and goal materials by
 * ten-scene bands, the goal taking the next tier's block colour.
 */
using UnityEngine;

public class MaterialSelector : MonoBehaviour {

	public Material CurrentBlock;
	public Material CurrentBall;
	public Material GoalBlock;

	public Material IronBlock;
	public Material CopperBlock;
	public Material SilverBlock;
	public Material GoldBlock;
	public Material PlatinumBlock;
	public Material DiamondBlock;

	public Material IronBall;
	public Material CopperBall;
	public Material SilverBall;
	public Material GoldBall;
	public Material PlatinumBall;

	void OnLevelWasLoaded(int level) {
		// Scene 0 and indices above 50 match no band, so the colours from the previous load
		// remain.
		if(level >= 1 && level <= 10){
			//iron as the current, copper for the goal till max(10)
			CurrentBall.color = IronBall.color;
			CurrentBlock.color = IronBlock.color;
			GoalBlock.color = CopperBlock.color;
		}
		// Each later band moves up one tier: scene 15 uses copper for ball and block and silver
		// for the goal.
		if(level >= 11 && level <= 20){
			CurrentBall.color = CopperBall.color;
			CurrentBlock.color = CopperBlock.color;
			GoalBlock.color = SilverBlock.color;
		}
		if(level >= 21 && level <= 30){
			CurrentBall.color = SilverBall.color;
			CurrentBlock.color = SilverBlock.color;
			GoalBlock.color = GoldBlock.color;
		}
		if(level >= 31 && level <= 40){
			CurrentBall.color = GoldBall.color;
			CurrentBlock.color = GoldBlock.color;
			GoalBlock.color = PlatinumBlock.color;
		}
		if(level >= 41 && level <= 50){
			CurrentBall.color = PlatinumBall.color;
			CurrentBlock.color = PlatinumBlock.color;
			GoalBlock.color = DiamondBlock.color;
		}

	}
}
