/*
 * Plays a dice-roll animation by flipping through the dice sprites every 0.05 seconds, then
 * notifies the gameplay handler once a full pass completes.
 */
using UnityEngine;
using UnityEngine.UI;
public class RollDiceScript : MonoBehaviour
{

	public Sprite[] _dice;
	public Image _img;
	
	bool isRollDice;
	int diceID;
	float DiceTimerCal;
	int completedRolls;
	void Start ()
	{
	}
	void Update ()
	{
		if (isRollDice)
		{
			DiceTimerCal+=Time.deltaTime;
			if(DiceTimerCal >= 0.05f)
			{
				DiceTimerCal = 0;
				_img.sprite = _dice[diceID];
				diceID++;
				if(diceID>=_dice.Length)
				{
					diceID = 0;
					completedRolls++;
					// With a threshold of one, the animation stops after the first full cycle
					// through the sprites.
					if(completedRolls >= 1 )
					{
						isRollDice = false;
						GamePlayHandler.Instance.InvokeValueAfterDiceRollAnimation();
						
					}
				}
			}
		}
	}
	
	public void RollDice()
	{
		completedRolls = 0;
		diceID = 0;
		_img.sprite = _dice[diceID];
		DiceTimerCal = 0;
		isRollDice = true;
		
		if(SoundsHandler.Instance)
			SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.RollDice);
	}
	
}
