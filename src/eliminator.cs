/*
 * In knockout mode, counts trigger hits from tagged opponents and acts at set counts for each
 * level. level_Number picks one of three tables of counts. At those counts an opp_p hit fails the
 * level or sets the static complete_on_eliminate flag, and an opp_e hit may deactivate that
 * opponent through the level's delet_eliminated method. collision_counter is static, shared by
 * both tags and by every instance, and Start resets it.
 */
using UnityEngine;

public class eliminator : MonoBehaviour
{
	// Use this for initialization
	public GameObject[] players;
	public int no_of_players;
	public Game_Manager_CS	GMCS;
	public bool is_knockOut;
	public static bool complete_on_eliminate;
public	static int collision_counter = 0;

	public int level_Number=1;

	void Start()
	{
		collision_counter = 0;
		complete_on_eliminate = false;
		
		// The swipe scripts read touches only while this key is "No Reason".
		PlayerPrefs.SetString("LEVEL_FAILED_REASON","...");
	}
	void OnTriggerEnter(Collider col)
	{
		if(is_knockOut)
		{
			switch (level_Number) 
			{
			// LEVEL FAILED REASON WILL BE SET ONLY WHEN HE GET ELIMINATED	
			case 1:
			if(col.gameObject.tag == "opp_p")
			{	
				// Both tags share this counter, so the count an opp_p hit lands on also depends on
				// earlier opp_e hits.
				collision_counter = collision_counter +1;

				// For level 1, an opp_p hit that makes the 6th count fails the level, the 7th sets
				// complete_on_eliminate instead, and the 8th fails it again.
				if( collision_counter == 6 ||  collision_counter == 8)
				{
				PlayerPrefs.SetString("LEVEL_FAILED_REASON","Eliminated");

				// Saved at once so the failed reason is stored before the failed screen appears.
				PlayerPrefs.Save();

				//Level Failed. Show Level Failed objects
							GMCS.ShowLevelFailedObjects();
				}
				else if(collision_counter == 7)
				{
					complete_on_eliminate	= true;
				}
			}
			
			else if(col.gameObject.tag == "opp_e") 
			{
				collision_counter = collision_counter +1;
				delet_eliminated(col.gameObject);
			}
				break;
			case 2:
			if(col.gameObject.tag == "opp_p")
			{	
				collision_counter = collision_counter +1;

				if( collision_counter == 10 ||  collision_counter == 14  ||  collision_counter == 17)
				{
				PlayerPrefs.SetString("LEVEL_FAILED_REASON","Eliminated");
				
				PlayerPrefs.Save();
				
				//Level Failed. Show Level Failed objects
				GMCS.ShowLevelFailedObjects();
				}
				else if(collision_counter == 18)
				{
					complete_on_eliminate	= true;
				}
			}
			
			else if(col.gameObject.tag == "opp_e") 
			{
				collision_counter = collision_counter +1;
				delet_eliminated2(col.gameObject);
			}
				break;

				
			case 3:
			if(col.gameObject.tag == "opp_p")
			{	
				collision_counter = collision_counter +1;

				if( collision_counter == 12 ||  collision_counter == 17  ||  collision_counter == 21  ||  collision_counter == 24  ||  collision_counter == 26)
				{
				PlayerPrefs.SetString("LEVEL_FAILED_REASON","Eliminated");
				
				PlayerPrefs.Save();
				
				//Level Failed. Show Level Failed objects
				GMCS.ShowLevelFailedObjects();
				}
				else if(collision_counter == 25)
				{
					complete_on_eliminate	= true;
				}
			}
			
			else if(col.gameObject.tag == "opp_e") 
			{
				collision_counter = collision_counter +1;
				delet_eliminated3(col.gameObject);
			}
				break;
		}
		}
	}

void delet_eliminated(GameObject go)
	{
	
		// The caller has already incremented the counter, so case 6 deactivates the opponent whose
		// hit was the 6th; case 7 leaves it active.
		switch (collision_counter) 
		{
		case 6: 
			go.SetActive(false);
			break;
		case 7:
		break;
		}
	}

void delet_eliminated2(GameObject go)
	{
		// For level 2, opp_e hits landing on 10, 14, 17 or 19 are deactivated, and one landing on
		// 18 stays active.
		switch (collision_counter) 
		{
		case 10: 
			go.SetActive(false);
			break;
		case 14: 
			go.SetActive(false);
			break;
		case 17: 
			go.SetActive(false);
			break;
		case 18:
		break;
		
		case 19: 
		go.SetActive(false);
			break;
		}
	}
	
void delet_eliminated3(GameObject go)
	{
		// For level 3, opp_e hits landing on 12, 17, 21 or 24 are deactivated.
		switch (collision_counter) 
		{
		case 12: 
			go.SetActive(false);
			break;
		case 17: 
			go.SetActive(false);
			break;
		case 21: 
			go.SetActive(false);
			break;
		case 24: 
			go.SetActive(false);
			break;
		case 26:
		break;
		}
	}
}
