/*
 * Serves as the scene-wide singleton for the sport level. At awake it looks up atlas indices for
 * five animal roles, creates new role sprites when a role is dragged out, and resets the z depth
 * of every role tagged "sportroles" each frame. Avatar icons register by slot through
 * AddAvatarUIScriptList, and drop tests and the periodic flash then loop over those slots. Every
 * per-role array uses the same slot order (hippo, penguin, pig, rabbit, tiger). The role type that
 * RoleScript and the sports pass around selects the entry in each array.
 */
using UnityEngine;

public class GameSportLevel : Singleton<GameSportLevel>
{

	//	追加背景Atlase
	public exAtlas gloglSportAtlas;
	//追加角色Atlase
	public exAtlas gloglRolesAtlas;
	/// <summary>
	/// One-shot flag, so the UI position adjustment in Update runs only on the first frame.
	/// </summary>
	private bool isfirstUIScale = true;
	//静态物体
	public GameObject UIPointLeft;
	public GameObject UIPointRight;
	public GameObject IconButtonPoint;
	public GameObject UIStaticObject;
	
	/// <summary>
	/// Frame counter for role sorting; see the threshold test in Update.
	/// </summary>
	private int controlRolesSortDepth;
	/// <summary>
	/// Name prefixes; the getters below append a suffix, such as "2", "7", "12" or "4" to "6", to
	/// build sprite names.
	/// </summary>
	private string[] ROLE_TEXT_NAME = new string[]{"hippo_","penguin_","pig_","rabbit_","tiger_"};
	private string[] AVATAR_BG_NAME = new string[]{"sport_32","sport_33","sport_34","sport_35","sport_36"};
	private string[] AVATAR_IC_NAME = new string[]{"hippo_13","penguin_13","pig_13","rabbit_13","tiger_13"};
	private string[] ROLES_PNG_NAME = new string[]{"hippo_0","penguin_0","pig_0","rabbit_0","tiger_0"};
	
	/// <summary>
	/// Holds -1 until ScriptAwake fills it from the atlas.
	/// </summary>
	private int[] AVATAR_BG_INDEX = new int[]{-1,-1,-1,-1,-1};
	//UI中角色头像index
	private int[] AVATAR_IC_INDEX = new int[]{-1,-1,-1,-1,-1};
	//世界中角色头像index
	private int[] ROLES_PNG_INDEX = new int[]{-1,-1,-1,-1,-1};
	/// <summary>
	/// Five slots filled by AddAvatarUIScriptList; ShanShanAnimation and the icon hit tests read
	/// every slot, so all five must be registered before those run.
	/// </summary>
	private AvatarUI[] avatarIconScript = new AvatarUI[5];

	static string TAG_SPORTROLE = "sportroles";

	public override void OnAwakeScript ()
	{
		ScriptAwake();
	}

	/// <summary>
	/// Resolves sprite names to atlas indices once, so later getters are plain array reads;
	/// backgrounds come from the sport atlas, and role sprites and icons from the roles atlas.
	/// </summary>
	private void ScriptAwake()
	{
		for(int i=0;i<AVATAR_BG_INDEX.Length;i++)
		{
			AVATAR_BG_INDEX[i] = gloglSportAtlas.GetIndexByName(AVATAR_BG_NAME[i]);
		}
		for(int i=0;i<ROLES_PNG_INDEX.Length;i++)
		{
			ROLES_PNG_INDEX[i] = gloglRolesAtlas.GetIndexByName(ROLES_PNG_NAME[i]);
		}
		for(int i=0;i<AVATAR_IC_INDEX.Length;i++)
		{
			AVATAR_IC_INDEX[i] = gloglRolesAtlas.GetIndexByName(AVATAR_IC_NAME[i]);
		}
	}
	// Use this for initialization
	void Start () {
		// Starts the icon flash 5 seconds in and repeats it every 5 seconds; the method is found
		// by name, so renaming it breaks this silently.
		InvokeRepeating("ShanShanAnimation",5,5);
	}
	// Update is called once per frame
	void Update () {
		if(isfirstUIScale)
		{
			isfirstUIScale=false;
			float ls;
			Vector3 T;
			// Example: left point at x -200 and right point at 200 give ls 400, so the static
			// object is placed 200 right of the icon button; Abs makes the point order irrelevant.
			ls = UIPointRight.transform.position.x-UIPointLeft.transform.position.x;
			T = UIStaticObject.transform.position;
			T.x = IconButtonPoint.transform.position.x+Mathf.Abs(ls)/2;
			UIStaticObject.transform.position = T;
		}

		// The counter goes from 0 to 1, so the test always passes and sorting runs every frame; a
		// higher threshold N would sort every Nth frame.
		if(++controlRolesSortDepth>=1)
		{
			controlRolesSortDepth = 0;
			SortWorldRole();
		}
	}
	void OnDestroy(){
	}

	private void SortWorldRole()
	{
		GameObject[] rolelist = GameObject.FindGameObjectsWithTag(TAG_SPORTROLE);
		SortRoleDepth(rolelist);
	}

	/// <summary>
	/// Exchange-sorts by ascending y, then writes z from the rank. Example: roles at y 50, -20 and
	/// 10 end in order -20, 10, 50 with z -10, -9.99 and -9.98, so the lowest role gets the
	/// smallest z. A null array is ignored.
	/// </summary>
	public static void SortRoleDepth(GameObject[] roleList)
	{
		if(roleList!=null)
		{
			for(int i=0;i<roleList.Length-1;i++)
			{
				for(int j=i+1;j<roleList.Length;j++)
				{
					if(roleList[i].transform.position.y>roleList[j].transform.position.y)
					{
						GameObject tempobj = roleList[i];
						roleList[i] = roleList[j];
						roleList[j] = tempobj;
					}
				}
			}
			for(int i=0;i<roleList.Length;i++)
			{
				Vector3 T = roleList[i].transform.position;
				T.z =-10+0.01f*i;
				roleList[i].transform.position = T;
			}
		}
	}

	private void ShanShanAnimation()
	{
		foreach(AvatarUI e in avatarIconScript)
		{
			e.ShowShanShan();
		}
	}

	/// <summary>
	/// x is a role type from 0 to 4; there is no bounds check.
	/// </summary>
	public int GetAvatarIconBGIndex(int x)
	{
		return AVATAR_BG_INDEX[x];
	}
	
	public int GetAvatarIconIndex(int x)
	{
		return AVATAR_IC_INDEX[x];
	}

	public void AddAvatarUIScriptList(AvatarUI s , int x)
	{
		avatarIconScript[x] = s;
	}

	/// <summary>
	/// Builds a new role at T with z from its type (type 3 gives -0.03; the per-frame sort later
	/// overwrites this). It adds an 80x80 collider for touch and calls InitTouchDown right away, so
	/// the new role claims the single-touch slot and is being dragged from the start.
	/// </summary>
	public void InstanceOneRole(int x,Vector3 T)
	{
		GameObject go=new GameObject(ROLES_PNG_NAME[x]);
		go.tag = TAG_SPORTROLE;
		T.z = -0.01f*x;
		go.transform.position = T;
		exSprite es=go.AddComponent<exSprite>();
		es.SetSprite(gloglRolesAtlas,ROLES_PNG_INDEX[x],false);
		es.useTextureOffset = false;
		BoxCollider bc=go.AddComponent<BoxCollider>();
		bc.size = new Vector3(80,80,2);
		RoleScript rs=go.AddComponent<RoleScript>();
		rs.InitTouchDown(T);
		rs.PerformTouch();
		rs.InitData(x);
	}

	/// <summary>
	/// Tests the point at z 0. The first registered icon containing it gets the role back through
	/// GoBackIcon, and RoleScript then destroys the dragged object.
	/// </summary>
	public bool IsHitIconBoxCollider(Vector3 T,int type)
	{
		T.z = 0;
		for(int i=0;i<avatarIconScript.Length;i++)
		{
			if(avatarIconScript[i].collider!=null)
			{
				if(avatarIconScript[i].collider.bounds.Contains(T))
				{
					avatarIconScript[i].GoBackIcon(type,T);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Gives the role to the first icon reporting IsEmptyAvatar; if no icon is empty, nothing
	/// happens.
	/// </summary>
	public void SearchWhichEmpty(int type,Vector3 T)
	{
		for(int i=0;i<avatarIconScript.Length;i++)
		{
			if(avatarIconScript[i].IsEmptyAvatar())
			{
				avatarIconScript[i].GoBackIcon(type,T);
				break;
			}
		}
	}

	/// <summary>
	/// Filled lazily on the first getIndexOfQiaoQiaoBan call.
	/// </summary>
	private int[] qiaoqiaobanIndex;
	/// <summary>
	/// Builds a new looping clip on each call. Example: TYPE 1 uses penguin_4, penguin_5 and
	/// penguin_6. RoleScript.PlaySwimming plays it by the name "swimming".
	/// </summary>
	public exSpriteAnimClip getSwimmingAnimClip(int TYPE)
	{
		string name = ROLE_TEXT_NAME[TYPE];
		string[] animnames = new string[3];
		for(int i=4;i<=6;i++)
		{
			animnames[i-4] = name+i;
		}
		exSpriteAnimClip re = Extern.getSportRoleAnimClip(gloglRolesAtlas,animnames);
		re.name = "swimming";
		re.wrapMode = WrapMode.Loop;
		re.stopAction = exSpriteAnimClip.StopAction.KeepPose;
		re.speed = 0.5f;
		return re;
	}

	/// <summary>
	/// Caches the "&lt;prefix&gt;2" seesaw sprite index for all five roles on the first call.
	/// </summary>
	public int getIndexOfQiaoQiaoBan(int TYPE)
	{
		if(qiaoqiaobanIndex==null)
		{
			int countsum = ROLE_TEXT_NAME.Length;
			qiaoqiaobanIndex = new int[countsum];
			for(int i=0;i<countsum;i++)
			{
				qiaoqiaobanIndex[i] = gloglRolesAtlas.GetIndexByName( ROLE_TEXT_NAME[i]+"2");
			}
		}
		return qiaoqiaobanIndex[TYPE];
	}

	private int[] downobjectIndex;
	/// <summary>
	/// Rebuilds the whole "&lt;prefix&gt;12" index array on every call; RoleScript.OnUpdate calls
	/// this each frame while a free role is above y 25.
	/// </summary>
	public int getObjectDownIndex(int TYPE)
	{
		int countsum = ROLE_TEXT_NAME.Length;
		downobjectIndex = new int[countsum];
		for(int i=0;i<countsum;i++)
		{
			downobjectIndex[i] = gloglRolesAtlas.GetIndexByName( ROLE_TEXT_NAME[i]+"12");
		}
		return downobjectIndex[TYPE];
	}

	private int[] daxiangIndex;
	/// <summary>
	/// Lazily caches the "&lt;prefix&gt;7" sprite that SportDaXiang shows during the slide.
	/// </summary>
	public int getIndexOfDaXiang(int TYPE)
	{
		if(daxiangIndex==null)
		{
			int countsum = ROLE_TEXT_NAME.Length;
			daxiangIndex = new int[countsum];
			for(int i=0;i<countsum;i++)
			{
				daxiangIndex[i] = gloglRolesAtlas.GetIndexByName( ROLE_TEXT_NAME[i]+"7");
			}
		}
		return daxiangIndex[TYPE];
	}
}
