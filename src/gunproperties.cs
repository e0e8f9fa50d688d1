/*
 * Plain data class, not a component, holding a gun's stability, magazine size and damage.
 */
using UnityEngine;

public class gunproperties
{


	public int stability{


		get;
		set;



	}

	public int MagSize{


		get;
		set;
	}


	public int Damage{


		get;
		set;
	}

}
