using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using static Build;

/// <summary>
/// The quest prefabs that GameController instantiates, and the two tutorial levels of the scene.
/// </summary>
public static class Quests
{
	static GameObject R, line, broken;
	static List<GameObject> D;

	public static void Build(GameController gc)
	{
		line = Engine.MakePrefab(Add<LineRenderer>("GuideLine").gameObject);
		broken = Engine.MakePrefab(GO("BrokenGlass"));
		gc.MainQuests_GOs = new[] { P(Woods("Q1", DestinationType.WaitForOk, 1, 6, 12)), P(Story()), P(Race()), P(Ride()), P(Runner()),
			P(Props()), P(Gang()), P(Kill("Q8", 2)), P(Kill("Q9", 3)), P(Kill("Q10", 4)), P(Kill("Q11", 5)) };
		gc.SideQuests_GOs = new[] { P(Woods("SQ1", DestinationType.OnlyActionTrigger, 12)), P(Glass("SQ2", 1, 12, 26)), P(Glass("SQ3", 1, 18, 18)),
			P(Lf()), P(Kill("SQ5", 2, 45)), P(Kill("SQ6", 3)), P(Kill("SQ7", 2)), P(Glass("SQ8", 1, 18, 18)) };
	}

	/// <summary>The tutorial level (TLGo): waypoints, an enemy waypoint, a final one, and the tutorial zones.</summary>
	public static GameObject Tutorial(GameObject horseButton, GameObject horse, GameObject gunstore)
	{
		Q("TutorialLevel", 5).gameObject.SetActive(false);
		TLHandler T = Add<TLHandler>(R);
		T.horseButton = horseButton;
		T.Horse = horse;
		T.gunstorehide = gunstore;
		W("TLWP1", DestinationType.Normal, "Teleport to the gun store and buy a gun", true);
		W("TLWP2", DestinationType.Normal, "Get on your horse and ride to the bank");
		GameObject e = Enemy("TLEnemy", R);
		e.tag = "Des";
		Add<UpdateDestination>(e).TurnOn_Objects = new GameObject[0];
		D.Add(e);
		W("TLWP3", DestinationType.Final, "Well done, cowboy");
		int[] m = { 7, 18, 22, 50 };
		string[] n = { "TLZ7", "HorseCube", "TLZ22", "TLZ50" };
		for (int i = 0; i < 4; i++)
			Add<TLOMessageSender>(Trig(GO(n[i], R))).message = m[i];
		return End();
	}

	/// <summary>The side quest tutorial: three bottles.</summary>
	public static GameObject SideTutorial()
	{
		Q("SideQuestTutorial", 3).gameObject.SetActive(false);
		GameObject b = GO("TLBottles", R, false);
		for (int i = 1; i <= 3; i++)
			Bottle("TLBottle" + i, b);
		On(W("TLSQWP", DestinationType.OnlyAction, "Shoot the three bottles"), b);
		return End();
	}

	static LevelHandler Q(string name, int remaining)
	{
		R = GO(name, null, true, "LH");
		D = new List<GameObject>();
		LevelHandler L = Add<LevelHandler>(R);
		L.remainingEnemies = remaining;
		L.lineRendererObject = line;
		return L;
	}

	static GameObject End()
	{
		R.GetComponent<LevelHandler>().Destinations_GOs = D.ToArray();
		return R;
	}

	static GameObject P(GameObject root)
	{
		End();
		return Engine.MakePrefab(root);
	}

	public static GameObject Trig(GameObject G)
	{
		Add<BoxCollider>(G).isTrigger = true;
		return G;
	}

	/// <summary>A waypoint (tag "Des", inactive until the chain reaches it).</summary>
	static UpdateDestination W(string name, DestinationType t, string msg, bool voice = false)
	{
		GameObject G = Trig(GO(name, R, false, "Des"));
		G.transform.position = new Vector3(10 * D.Count + 10, 0, 20);
		Add<bl_MiniMapItem>(G);
		UpdateDestination U = Add<UpdateDestination>(G);
		U.destination_Type = t;
		U.showMessage = msg;
		U.TurnOn_Objects = new GameObject[0];
		if (voice)
			Add<PlayVoiceOver>(G).AC = Clip(name + "Voice", 2);
		D.Add(G);
		return U;
	}

	static void On(UpdateDestination U, params GameObject[] on)
	{
		U.TurnOn_Objects = on;
		U.destroyLR = U.destination_Type == DestinationType.OnlyAction;
	}

	static GameObject Enemy(string name, GameObject parent)
	{
		GameObject G = GO(name, parent, false);
		Add<DeadEnemyMessage>(G);
		Add<DEReward>(G);
		Add<NavMeshAgent>(G);
		Add<AIBehaviour>(G);
		Add<bl_MiniMapItem>(G);
		return G;
	}

	static void Bottle(string name, GameObject parent)
	{
		GameObject G = GO(name, parent);
		Add<BreakGB>(G).BrokenMesh = broken;
		Add<GBBreakingMSg>(G);
	}

	static void Cam()
	{
		Add<Camera>("QuestCamera", R, true, "LC");
	}

	/// <summary>Waypoints Normal, Action (turns on n enemies), Hide; optionally a timer of that many seconds.</summary>
	static GameObject Kill(string name, int n, int timer = 0)
	{
		Q(name, n);
		GameObject[] e = new GameObject[n];
		for (int i = 0; i < n; i++)
			e[i] = Enemy("Enemy" + (i + 1), R);
		W("WP1", DestinationType.Normal, "Ride to the outlaws' camp", true);
		On(W("WP2", DestinationType.Action, "Kill the outlaws"), e);
		W("WP3", DestinationType.Hide, "Take cover behind the rocks");
		if (timer > 0)
		{
			ActivateTimer T = Add<ActivateTimer>(R);
			T.timeToStart = timer;
			T.isAutoStart = true;
		}
		return R;
	}

	/// <summary>A bet waypoint, then rounds of moving woods: 1, 6, 12 pass the thresholds 18 and 12.</summary>
	static GameObject Woods(string name, DestinationType bet, params int[] n)
	{
		Q(name, 0);
		GameObject all = GO("Woods", R, false);
		Q2Props P = Add<Q2Props>(R);
		P.props = new GameObject[n.Length];
		int k = 0;
		for (int r = 0; r < n.Length; r++)
		{
			GameObject g = P.props[r] = GO("WoodRound" + (r + 1), all, r == 0);
			activatingshootingwoods A = Add<activatingshootingwoods>(g);
			A.woods = new GameObject[n[r]];
			for (int j = 0; j < n[r]; j++)
			{
				GameObject w = A.woods[j] = GO("Wood" + ++k, g, false);
				Rigidbody B = Add<Rigidbody>(w);
				B.isKinematic = true;
				B.useGravity = false;
				Add<Animator>(w);
				Add<MovingWoods>(w);
			}
		}
		R.GetComponent<LevelHandler>().remainingEnemies = k;
		W("WP1", DestinationType.Normal, "Go to the shooting range", true);
		Add<EnableBS>(W("WP2", bet, "Place your bet, then shoot the moving woods").gameObject).Props = all;
		return R;
	}

	/// <summary>Bottle rounds of the given sizes; the total is the count to 0.</summary>
	static GameObject Glass(string name, params int[] rounds)
	{
		Q(name, rounds[0] + rounds[1] + rounds[2]);
		Q2Props P = Add<Q2Props>(R);
		P.props = new GameObject[3];
		int k = 0;
		for (int r = 0; r < 3; r++)
		{
			P.props[r] = GO("GlassRound" + (r + 1), R, false);
			for (int j = 0; j < rounds[r]; j++)
				Bottle("Bottle" + ++k, P.props[r]);
		}
		On(W("WP1", DestinationType.OnlyAction, "Shoot every bottle"), P.props[0]);
		return R;
	}

	/// <summary>Main quest 2: a kill quest with a cutscene message, a gun to show and scenery.</summary>
	static GameObject Story()
	{
		Kill("Q2", 2);
		Add<CSTestshow>("CSTest", R).csText = "A stranger rides into town";
		Add<showGun>("GunShow", R).gunObject = GO("QuestRifle", R, false);
		Add<Inscs>("Scenery", R).env = new[] { Engine.MakePrefab(GO("Cactus")), Engine.MakePrefab(GO("Rock")) };
		return R;
	}

	/// <summary>Main quest 3: a horse race through four "CP" checkpoints.</summary>
	static GameObject Race()
	{
		Q("Q3", 1);
		Cam();
		Add<HorseCheckpointDetector>("RaceHorse", R);
		checkpointsManager C = Add<checkpointsManager>(R);
		C.checkpoints = new GameObject[4];
		for (int i = 0; i < 4; i++)
			C.checkpoints[i] = Trig(GO("CP" + (i + 1), R, i == 0, "CP"));
		W("WP1", DestinationType.Hide, "Ride through every checkpoint");
		return R;
	}

	/// <summary>Main quest 4: the quest's own horse reaches a Final waypoint.</summary>
	static GameObject Ride()
	{
		Q("Q4", 1);
		Cam();
		Add<PlayerLevelHandler>("Horse 3 for MobileQ4", R);
		W("WP1", DestinationType.Normal, "Ride the ranch horse to the river", true);
		W("WP2", DestinationType.Final, "You made it to the river");
		return R;
	}

	/// <summary>Main quest 5: stop the runner before he reaches "CR".</summary>
	static GameObject Runner()
	{
		Q("Q5", 1);
		GameObject e = Enemy("Runner", R);
		Add<Q5EnemyRunner>(e);
		Trig(GO("CR", R));
		On(W("WP1", DestinationType.Action, "Stop the runner before he reaches the ranch"), e);
		return R;
	}

	/// <summary>Main quest 6: a fuse that starts a 60 s timer, and the moving and acting props.</summary>
	static GameObject Props()
	{
		Kill("Q6", 3);
		Add<ActivateTimer>(R).timeToStart = 60;
		KillMe K = Add<KillMe>("Fuse", R);
		K.timeToKillMe = 3;
		K.ActiavteSQTimer = true;
		perfomAction A = Add<perfomAction>("Wagon", R);
		A.explosion = Engine.MakePrefab(GO("Explosion"));
		A.accidentCar = GO("WreckedWagon", R, false);
		Trig(Snd("sound", R, "Creak").gameObject);
		Trig(GO("accident1", R));
		GO("blast1", R);
		Add<rotating>("Windmill", R);
		RotateAndMove M = Add<RotateAndMove>("Tumbleweed", R);
		M.moveZ = 0.1f;
		M.rotateY = 2;
		Add<NullParent>("Vulture", R);
		return R;
	}

	/// <summary>Main quest 7: six outlaws; at 4 left the waypoint moves on.</summary>
	static GameObject Gang()
	{
		Q("Q7", 6);
		GameObject[] e = new GameObject[6];
		for (int i = 0; i < 6; i++)
			e[i] = Enemy("Enemy" + (i + 1), R);
		On(W("WP1", DestinationType.Action, "Six outlaws hold the town: take them down", true), e);
		W("WP2", DestinationType.Normal, "Their leader flees to the mine: follow him");
		return R;
	}

	/// <summary>Side quest 4: a kill quest by a cliff (tag "lf").</summary>
	static GameObject Lf()
	{
		Kill("SQ4", 2);
		Trig(GO("Cliff", R, true, "lf"));
		return R;
	}
}
