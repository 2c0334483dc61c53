using UnityEngine;
public class PlantCreationSystem : MonoBehaviour
{
	
	public enum MAP_ORIENTATION
	{
		TOP_VIEW = 0,
		BOTTOM_VIEW = 1
	};
	
	public enum TREE_TYPE
	{
		SUMMER_TREES = 0,
		WINTER_TREES = 1
	};
	
	public Texture2D tree_position_map = null;
	public Texture2D grass_position_map = null;
	public MAP_ORIENTATION map_orientation = MAP_ORIENTATION.BOTTOM_VIEW;
	public Terrain terrain = null;
  	public float MAP_X_LEFT = 0f;
  	public float MAP_X_RIGHT = 0f;
  	public float MAP_Z_TOP = 0f;
  	public float MAP_Z_BOTTOM = 0f;
  	public float ground_y_pos = 0f;
	public bool generate_trees = true;
	public TREE_TYPE tree_type = TREE_TYPE.SUMMER_TREES;
	public bool generate_grass = true;
	public GameObject viewport_camera = null;
	public bool using_terrain_engine = true; // Define if the unity-terrain is used or not
	public Texture2D editor_image;

	public int MAX_2D_TREES = 100; // Maximum number of trees in the scene
	public int MAX_2D_GRASS = 100; // Maximum number of grass in the scene
	public float tree_view_distance = 300; // Distance the trees will been drawn
	public float grass_view_distance = 120; // Distance the grass will been drawn
	public float trees_scale = 2.0F; // Scale factor for the trees
	public float grass_scale = 4.0F; // Scale factor for the grass
	public bool trees_random_scale = false; // Apply a random value for each trees added
	public float trees_scale_min = 0.8F; // Minimum random value for tree scale
	public float trees_scale_max = 3.0F; // Maximum random value for tree scale
	public bool show_warnings = true; // Show warnings on the console
	
	
	TerrainData terrain_data = null; // Terrain data
	float XRANGE = 0.0f; // Map scale
	float ZRANGE = 0.0f; // Map scale
	GameObject[] tree_list; // List of available trees
	GameObject[] grass_list; // List of available grass
	
	// The trees
	GameObject summertree_2d_0001;
	GameObject summertree_2d_0002;
	GameObject summertree_2d_0003;
	GameObject summertree_2d_0004;
	GameObject summertree_2d_0005;
	GameObject summertree_2d_0006;
	GameObject summertree_2d_0007;
	GameObject summertree_2d_0008;
	
	GameObject wintertree_2d_0001;
	GameObject wintertree_2d_0002;
	GameObject wintertree_2d_0003;
	GameObject wintertree_2d_0004;
	GameObject wintertree_2d_0005;
	GameObject wintertree_2d_0006;
	GameObject wintertree_2d_0007;
	GameObject wintertree_2d_0008;
	GameObject wintertree_2d_0009;
	GameObject wintertree_2d_0010;
	GameObject wintertree_2d_0011;
	GameObject wintertree_2d_0012;
	GameObject wintertree_2d_0013;
	GameObject wintertree_2d_0014;
	GameObject wintertree_2d_0015;
	GameObject wintertree_2d_0016;
	
	Vector3[] tree_pos;
	Vector3[] tree_scale;
	GameObject[] tree_obj; // Place where the trees will be drawn
	int[] tree_variation;
	
	Vector3[] grass_pos;
	GameObject[] grass_obj; 
	int[] grass_type;
	Vector3 grass_size;
	
	int tree_position_map_width = 0;
	int tree_position_map_height = 0;
	int grass_position_map_width = 0;
	int grass_position_map_height = 0;
		
	// Use this for initialization
	void Awake () {
		// Script won't run if there is no tree-map or grass-map
		if (tree_position_map == null && generate_trees)
		{
			Debug.LogError("Plant Creation System: Missing tree_position_map. Please add the map in the inspector. Script will be terminated.");
			Destroy(gameObject);
			return;
		}
		else if (grass_position_map == null && generate_grass)
		{
			Debug.LogError("Plant Creation System: Missing grass_position_map. Please add the map in the inspector. Script will be terminated.");
			Destroy(gameObject);
			return;
		}
		
		// Script won't run if there is no reference of the coordinates of the maps
		if (MAP_X_LEFT == 0 && MAP_X_RIGHT == 0 
			&& MAP_Z_TOP == 0 && MAP_Z_BOTTOM == 0)
		{
			Debug.LogError("Plant Creation System: Missing scales for Plant_position_map. Please add the values in the inspector. Script will be terminated.");
			Destroy(gameObject);
			return;
		}
		
		// Script won't run if there is no reference for the MainCamera
		if (viewport_camera == null)
		{
			Debug.LogError("Plant Creation System: Missing Viewport_position_object. Object is needed for view-distance calculation. Please add the object in the inspector. Script will be terminated.");
			Destroy(gameObject);
			return;
		}
		
		// Script won't run if there is no reference for the terrain
		if (terrain == null && using_terrain_engine)
		{
			Debug.LogError("Plant Creation System: You are running the script in terrain-mode but the reference-terrain has not been defined. Please add the terrain in the inspector. Script will be terminated.");
			Destroy(gameObject);
			return;
		}
		
		// Check fields
		if (show_warnings)
		{
			// These checks only run when show_warnings is set; with it off, a zero count or zero
			// view distance leaves generation on.
			if (MAX_2D_TREES == 0 && generate_trees)
			{
				generate_trees = false;
				Debug.LogWarning("Plant Creation System: Trees are enabled, but max_trees is set to 0. Tree creation will be deactivated.");
			}
		
			if (MAX_2D_GRASS == 0 && generate_grass)
			{
				generate_grass = false;
				Debug.LogWarning("Plant Creation System: Grass is enabled, but max_grass is set to 0. Grass creation will be deactivated.");
			}
			
			if (tree_view_distance == 0 && generate_trees)
			{
				generate_trees = false;
				Debug.LogWarning("Plant Creation System: Tree view distance is set to 0. Trees will never been drawn. Change the distance in the inspector");
			}
				
			if (grass_view_distance == 0 && generate_grass)
			{
				generate_grass = false;
				Debug.LogWarning("Plant Creation System: Grass view distance is set to 0. Grass will never been drawn. Change the distance in the inspector");
			}
		
			if (!generate_trees && !generate_grass)
			{
				Debug.LogWarning("Plant Creation System: Trees and grass are disabled. Script is unused.");
			}
			
			// This only warns; grass is actually switched off further down whenever
			// using_terrain_engine is true, whether or not warnings are shown.
			if (generate_grass && using_terrain_engine)
			{
				Debug.LogWarning("Plant Creation System: Grass creation is not allowed when using the Unity-Terrain. Grass will be disabled");
			}
		}
		
		// Start samples each map until enough pixels pass, so a map with none would never finish.
		if (generate_trees && !System.Array.Exists(tree_position_map.GetPixels(), pixel => pixel.a == 1.0f))
		{
			generate_trees = false;
			if (show_warnings) Debug.LogWarning("Plant Creation System: tree_position_map has no pixel with alpha 1. Tree creation will be deactivated.");
		}
		if (generate_grass && !System.Array.Exists(grass_position_map.GetPixels(), pixel => pixel.a != 0.0f))
		{
			generate_grass = false;
			if (show_warnings) Debug.LogWarning("Plant Creation System: grass_position_map has no pixel with alpha above 0. Grass creation will be deactivated.");
		}
		
		// Get all trees and grass meshes
    	tree_list = new GameObject[16];
    	grass_list = new GameObject[5];
	
		// Each Find assumes the named child exists; a missing child makes .gameObject throw here.
		summertree_2d_0001 = transform.Find("tree_2d_0001").gameObject;
    	summertree_2d_0002 = transform.Find("tree_2d_0002").gameObject;
    	summertree_2d_0003 = transform.Find("tree_2d_0003").gameObject;
    	summertree_2d_0004 = transform.Find("tree_2d_0004").gameObject;
    	summertree_2d_0005 = transform.Find("tree_2d_0005").gameObject;
    	summertree_2d_0006 = transform.Find("tree_2d_0006").gameObject;
    	summertree_2d_0007 = transform.Find("tree_2d_0007").gameObject;
    	summertree_2d_0008 = transform.Find("tree_2d_0008").gameObject;

      	wintertree_2d_0001 = transform.Find("wintertree_2d_0001").gameObject;
    	wintertree_2d_0002 = transform.Find("wintertree_2d_0002").gameObject;
    	wintertree_2d_0003 = transform.Find("wintertree_2d_0003").gameObject;
    	wintertree_2d_0004 = transform.Find("wintertree_2d_0004").gameObject;
    	wintertree_2d_0005 = transform.Find("wintertree_2d_0005").gameObject;
    	wintertree_2d_0006 = transform.Find("wintertree_2d_0006").gameObject;
    	wintertree_2d_0007 = transform.Find("wintertree_2d_0007").gameObject;
    	wintertree_2d_0008 = transform.Find("wintertree_2d_0008").gameObject;
    	wintertree_2d_0009 = transform.Find("wintertree_2d_0009").gameObject;
    	wintertree_2d_0010 = transform.Find("wintertree_2d_0010").gameObject;
    	wintertree_2d_0011 = transform.Find("wintertree_2d_0011").gameObject;
    	wintertree_2d_0012 = transform.Find("wintertree_2d_0012").gameObject;
    	wintertree_2d_0013 = transform.Find("wintertree_2d_0013").gameObject;
    	wintertree_2d_0014 = transform.Find("wintertree_2d_0014").gameObject;
    	wintertree_2d_0015 = transform.Find("wintertree_2d_0015").gameObject;
    	wintertree_2d_0016 = transform.Find("wintertree_2d_0016").gameObject;
    	
    	// All five grass slots hold the same child, so every grass_type index from 0 to 4 yields
    	// the same object.
    	grass_list[0] = transform.Find("grass_2d_0001").gameObject;
    	grass_list[1] = transform.Find("grass_2d_0001").gameObject;
    	grass_list[2] = transform.Find("grass_2d_0001").gameObject;
    	grass_list[3] = transform.Find("grass_2d_0001").gameObject;
    	grass_list[4] = transform.Find("grass_2d_0001").gameObject;
    	
    	if (!generate_trees)
		{
			destroy_summer_trees();
			destroy_winter_trees();
		}
    	else if (tree_type == TREE_TYPE.SUMMER_TREES)
    	{
    		// Slots 8 to 15 repeat the eight summer trees so that a variation index of 0 to 15 is
    		// valid for either season.
    		tree_list[0] = summertree_2d_0001;
    		tree_list[1] = summertree_2d_0002;
    		tree_list[2] = summertree_2d_0003;
    		tree_list[3] = summertree_2d_0004;
    		tree_list[4] = summertree_2d_0005;
    		tree_list[5] = summertree_2d_0006;
    		tree_list[6] = summertree_2d_0007;
    		tree_list[7] = summertree_2d_0008;
    			
    		tree_list[8] = summertree_2d_0001;
    		tree_list[9] = summertree_2d_0002;
    		tree_list[10] = summertree_2d_0003;
    		tree_list[11] = summertree_2d_0004;
    		tree_list[12] = summertree_2d_0005;
    		tree_list[13] = summertree_2d_0006;
    		tree_list[14] = summertree_2d_0007;
    		tree_list[15] = summertree_2d_0008;
			
			// The unused season's children are destroyed so only the chosen set stays under this
			// object.
			destroy_winter_trees();
    	}
    	else
    	{
    		tree_list[0] = wintertree_2d_0001;
    		tree_list[1] = wintertree_2d_0002;
    		tree_list[2] = wintertree_2d_0003;
    		tree_list[3] = wintertree_2d_0004;
    		tree_list[4] = wintertree_2d_0005;
    		tree_list[5] = wintertree_2d_0006;
    		tree_list[6] = wintertree_2d_0007;
    		tree_list[7] = wintertree_2d_0008;
    			
    		tree_list[8] = wintertree_2d_0009;
    		tree_list[9] = wintertree_2d_0010;
    		tree_list[10] = wintertree_2d_0011;
    		tree_list[11] = wintertree_2d_0012;
    		tree_list[12] = wintertree_2d_0013;
    		tree_list[13] = wintertree_2d_0014;
    		tree_list[14] = wintertree_2d_0015;
    		tree_list[15] = wintertree_2d_0016;
			
			destroy_summer_trees();
    	}
    	
    	// Only instantiate the grass if the terrain_engine is false
    	// and the generate_grass is true
    	if (!generate_grass | using_terrain_engine)
    	{
    		generate_grass = false;
    		
    		// Destroy all the grass
    		Destroy(grass_list[0]);
    		Destroy(grass_list[1]);
    		Destroy(grass_list[2]);
    		Destroy(grass_list[3]);
    		Destroy(grass_list[4]);
    	}
    	
    	// Normalize values for placement
    	if (map_orientation == MAP_ORIENTATION.BOTTOM_VIEW)
    	{
    		XRANGE = -MAP_X_LEFT + MAP_X_RIGHT;
    		ZRANGE = MAP_Z_TOP + -MAP_Z_BOTTOM;
    	}
    	else
    	{	
    		XRANGE = MAP_X_RIGHT - MAP_X_LEFT;
    		ZRANGE = MAP_Z_TOP - MAP_Z_BOTTOM;
    	}
    	
    	// Get image size for the tree and grass position map-texture2d
    	if (tree_position_map != null)
    	{
    		tree_position_map_width = tree_position_map.width;
    		tree_position_map_height = tree_position_map.height;
    	}
    	if (grass_position_map != null)
    	{
    		grass_position_map_width = grass_position_map.width;
    		grass_position_map_height = grass_position_map.height;
    	}
    	
    	// Generate grass size so no need to do it in an array
    	grass_size = new Vector3(grass_scale, grass_scale, grass_scale);
    	
    	// Only allow one grass/tree if it won't be needed
		if (!generate_trees)
		{
			MAX_2D_TREES = 1;
		}
		
		if (!generate_grass)
		{
			MAX_2D_GRASS = 1;
		}
		
		// Store terrain data
		if (using_terrain_engine)
		{
			// Read once here because Start samples heights from it for every tree.
			terrain_data = terrain.terrainData;
		}
	}

	void destroy_summer_trees()
	{
		Destroy(summertree_2d_0001);
    	Destroy(summertree_2d_0002);
    	Destroy(summertree_2d_0003);
    	Destroy(summertree_2d_0004);
    	Destroy(summertree_2d_0005);
    	Destroy(summertree_2d_0006);
    	Destroy(summertree_2d_0007);
    	Destroy(summertree_2d_0008);
	}
	
	void destroy_winter_trees()
	{
		Destroy(wintertree_2d_0001);
    	Destroy(wintertree_2d_0002);
    	Destroy(wintertree_2d_0003);
    	Destroy(wintertree_2d_0004);
    	Destroy(wintertree_2d_0005);
    	Destroy(wintertree_2d_0006);
    	Destroy(wintertree_2d_0007);
    	Destroy(wintertree_2d_0008);
    	Destroy(wintertree_2d_0009);
    	Destroy(wintertree_2d_0010);
    	Destroy(wintertree_2d_0011);
    	Destroy(wintertree_2d_0012);
    	Destroy(wintertree_2d_0013);
    	Destroy(wintertree_2d_0014);
    	Destroy(wintertree_2d_0015);
    	Destroy(wintertree_2d_0016);

	}
	
	// Use this for initialization
	void Start () {
		// Fills each slot by rejection sampling, so it only ends once enough mask pixels pass; Awake
		// switches off a kind whose mask has no qualifying pixel.
		int map_pos_tree; // int bufer for tree map-texture2d placement
		int map_pos_grass; // int bufer for grass map-texture2d placement
		
		tree_obj = new GameObject[MAX_2D_TREES];
		
		tree_pos = new Vector3[MAX_2D_TREES];
		tree_scale = new Vector3[MAX_2D_TREES];
		tree_variation = new int[MAX_2D_TREES];
		
		if (generate_trees)
		{	
			map_pos_tree = 0;
			
			while(map_pos_tree < MAX_2D_TREES)
			{
		    	float X = Random.value * XRANGE;
		    	float Z = Random.value * ZRANGE;
		    	float Y;
		    	float S;
		    	
		    	// Maps the random offset to a pixel, e.g. X 250 of XRANGE 1000 on a 512 wide map
		    	// gives column 128.
		    	int x_map_pos = (int)( (X / XRANGE) * tree_position_map_width);
		    	int y_map_pos = (int)( (Z / ZRANGE) * tree_position_map_height);
	
		    	if (map_orientation == MAP_ORIENTATION.BOTTOM_VIEW)
		    	{
		    		// BOTTOM_VIEW mirrors both axes of the mask. Trees need alpha exactly 1, while
		    		// grass below accepts any non-zero alpha.
		    		if (tree_position_map.GetPixel(tree_position_map_width - x_map_pos, tree_position_map_height - y_map_pos).a == 1.0f)
		    		{
		    			
		    			// Random scale if allowed
		    			if (trees_random_scale)
		    			{
		    				S = Random.value * (trees_scale_max - trees_scale_min) + trees_scale_min;
		    			}
		    			else
		    			{
		    				S = trees_scale;
		    			}
		    			
		    			tree_scale[map_pos_tree] = new Vector3(S,S,S);
		    			// Gives 0 to 15, matching the 16 entries of tree_list.
		    			tree_variation[map_pos_tree] = (int) ( ((Random.value * 100)%16) );
		    			
		    			if (!using_terrain_engine)
		    			{
		    				Y = ground_y_pos;
		    			}
		    			else
		    			{
		    				// Height is sampled in normalized terrain coordinates at the spot the tree
		    				// gets below, and lowered by 0.2 so the trunk base sits slightly into the ground.
		    				Y = terrain_data.GetInterpolatedHeight((X / XRANGE), (Z / ZRANGE)) - 0.2f;
		    			}
		    			
		    			// Converts the map offset to world space for the mirrored layout; the
		    			// non-mirrored branch below uses left and top as origin instead.
		    			X = X - MAP_X_LEFT - XRANGE;
		    			Z = Z + MAP_Z_BOTTOM;
		    			
			    		tree_pos[map_pos_tree] = new Vector3(X, Y, Z);
		    			tree_obj[map_pos_tree] = null;
		    			map_pos_tree++;
		    		}
		    	}
		    	else
		    	{
		    		if (tree_position_map.GetPixel(x_map_pos, tree_position_map_height - y_map_pos).a == 1.0f)
		    		{
		    			// Random scale if allowed
		    			if (trees_random_scale)
		    			{
		    				S = Random.value * (trees_scale_max - trees_scale_min) + trees_scale_min;
		    			}
		    			else
		    			{
		    				S = trees_scale;
		    			}
		    			
		    			tree_scale[map_pos_tree] = new Vector3(S,S,S);
		    			tree_variation[map_pos_tree] = (int) ( ((Random.value * 100)%16) );
		    			
		    			if (!using_terrain_engine)
		    			{
		    				Y = ground_y_pos;
		    			}
		    			else
		    			{
		    				Y = terrain_data.GetInterpolatedHeight((X / XRANGE), 1-(Z / ZRANGE)) - 0.2f;
		    			}
		    			
		    			X = X + MAP_X_LEFT;
		    			Z = MAP_Z_TOP - Z;
		    			
		    			tree_pos[map_pos_tree] = new Vector3(X, Y, Z);
		    			tree_obj[map_pos_tree] = null;
		    			map_pos_tree++;
		    		}
		    	}
			}
		}
		
		grass_obj = new GameObject[MAX_2D_GRASS];
		grass_pos = new Vector3[MAX_2D_GRASS];
		grass_type = new int[MAX_2D_GRASS];
		
		if (generate_grass)
		{	
		    map_pos_grass = 0;
		    
		    while(map_pos_grass < MAX_2D_GRASS)
		    {
		    	// Set position
		    	float X = Random.value * XRANGE;
		    	float Z = Random.value * ZRANGE;
		    	
		    	int x_map_pos = (int)( (X / XRANGE) * grass_position_map_width);
		    	int y_map_pos = (int)( (Z/ ZRANGE) * grass_position_map_height);
	
		    	if (map_orientation == MAP_ORIENTATION.BOTTOM_VIEW)
		    	{
		    		if (grass_position_map.GetPixel(grass_position_map_width - x_map_pos, grass_position_map_height - y_map_pos).a != 0.0f)
		    		{
		    		    // Gives 0 to 4, matching the five grass_list entries.
		    		    grass_type[map_pos_grass] = (int) ( ((Random.value * 100)%5) );
		    		    
		    		    X = X - MAP_X_LEFT - XRANGE;
		    			Z = Z + MAP_Z_BOTTOM;
		    			
			    		grass_pos[map_pos_grass] = new Vector3(X, ground_y_pos, Z);
		    			grass_obj[map_pos_grass] = null;
		    			map_pos_grass++;
			    	}
		    	}
		    	else
		    	{
		    		if (grass_position_map.GetPixel(x_map_pos, grass_position_map_height - y_map_pos).a != 0.0f)
		    		{
		    			grass_type[map_pos_grass] = (int) ( ((Random.value * 100)%5) );
		    			
		    			X = X + MAP_X_LEFT;
		    			Z = MAP_Z_TOP - Z;
		    			
		    			grass_pos[map_pos_grass] = new Vector3(X, ground_y_pos, Z);
		    			grass_obj[map_pos_grass] = null;
		    			map_pos_grass++;
		    		}
		    	}
	    	}
		}
	}
	
	// Update is called once per frame
	void Update () {
		int i;
		
		// Get the position of the viewport_camera and its rotation about y
		Vector3 viewer_position = viewport_camera.transform.position;
		float viewer_rotationy = viewport_camera.transform.rotation.eulerAngles.y;
		
		if (generate_trees)
		{	
	    	for(i = 0; i < MAX_2D_TREES; i++)
		    {
		    	// Straight-line 3D distance, so camera height counts toward it.
		    	if (Vector3.Distance(viewer_position, tree_pos[i]) < tree_view_distance) // Approximation to view distance
		    	{
		    		if (tree_obj[i] == null)
		    		{
		    			// Create the tree if it is not created
		    			tree_obj[i] = (GameObject) Instantiate(tree_list[tree_variation[i]]);
		    			tree_obj[i].transform.parent = gameObject.transform;
			    		tree_obj[i].transform.position = tree_pos[i];
			    		tree_obj[i].transform.localScale = tree_scale[i];
		    		}
		    	}
		    	else
		    	{	
		    		// Destroy the tree if it is far from the viewer
		    		if (tree_obj[i] != null)
		    		{
		    			Destroy(tree_obj[i]);
		    			tree_obj[i] = null;
		    		}
		    	}
		    	
		    	// Every live tree copies the camera yaw each frame so its front keeps facing the
		    	// viewer; grass gets no such rotation.
		    	if (tree_obj[i] != null)
		    	{
			    	//rotate the tree so viewer always see the front of the tree
			    	Vector3 rotate_tree = new Vector3(0, viewer_rotationy, 0);
			    	tree_obj[i].transform.eulerAngles = rotate_tree;
			    }
		    }
    	}
    	
    	if (generate_grass)
    	{  	
	    	for(i = 0; i < MAX_2D_GRASS; i++)
		    {
		    	if (Vector3.Distance(viewer_position, grass_pos[i]) < grass_view_distance) // Approximation to view distance
		    	{
		    		// Create the grass if it is not created
		    		if (grass_obj[i] == null)
		    		{
		    			grass_obj[i] = (GameObject) Instantiate(grass_list[grass_type[i]]);
		    			grass_obj[i].transform.parent = gameObject.transform;
			    		grass_obj[i].transform.position = grass_pos[i];
			    		grass_obj[i].transform.localScale = grass_size;
		    		}
		    	}
		    	else
		    	{	
		    		// Destroy the grass if it is far from the viewer
		    		if (grass_obj[i] != null)
		    		{
		    			Destroy(grass_obj[i]);
		    			grass_obj[i] = null;
		    		}
		    	}
		    }
    	}
    }

}
