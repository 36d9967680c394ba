/*
 * Saves one snapshot of the level "level1" to PlayerPrefs and rebuilds it after reloading that
 * level. SaveGame writes the children of the enemy, medkit and ammo-box containers into one
 * delimited string, then stores open doors, electrical and computer state, the player's pose and
 * health, weapon ammo and save-trigger flags under fixed keys. PreLoad clears isLoaded and reloads
 * "level1". Because the component survives the load, the next Update in that level finds the scene
 * objects again and, if the "savedGame" flag is 1, calls LoadGame. LoadGame destroys the scene's
 * items and recreates them from totalList through CreatePrefab, using the ids that GetPrefabId
 * produced at save time.
 */
using System;
using Boo.Lang.Runtime;
[Serializable]
public class SaveGames : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Found by the name "Player" on each restore pass; SaveGame and LoadGame read and write its
    /// transform and its PlayerDamage hitPoints.
    /// </summary>
    private UnityEngine.GameObject playerObject;
    /// <summary>
    /// Scene object names passed to GameObject.Find each time "level1" is entered; the constructor
    /// sets their defaults.
    /// </summary>
    public string generalScriptsName;
    public string ennemyListName;
    public string medikitListName;
    public string ammoBoxesListName;
    public string doorListName;
    public string doorSasIntName;
    public string ComputerElectricalName;
    public string spawnPosBottomName;
    /// <summary>
    /// Containers whose direct children are the saved items; only first-level children are
    /// enumerated, so nested items are neither saved nor destroyed.
    /// </summary>
    private UnityEngine.GameObject ennemyList;
    private UnityEngine.GameObject medikitList;
    private UnityEngine.GameObject ammoList;
    private UnityEngine.GameObject doorList;
    /// <summary>
    /// Prefab table: an item's index here is the id written to the save and later used by
    /// CreatePrefab, so reordering or removing entries changes what existing saves restore.
    /// </summary>
    public UnityEngine.GameObject[] totalList;
    private int nbrPrefabs;
    private UnityEngine.GameObject shotgunToPick;
    /// <summary>
    /// Starts true so that first entering "level1" does not trigger a restore; only PreLoad sets it
    /// false, and Update sets it back to true once the restore pass ends.
    /// </summary>
    private bool isLoaded;
    private bool isLoading;
    private UnityEngine.GameObject generalScripts;
    private UnityEngine.GameObject doorSasInt;
    private UnityEngine.GameObject ComputerElectrical;
    private UnityEngine.GameObject spawnPosBottom;
    private UnityEngine.GameObject saveColliderElec1;
    private UnityEngine.GameObject saveCorridor;
    private UnityEngine.GameObject saveCorridorBottom;
    private UnityEngine.GameObject elevator;
    /// <summary>
    /// Default container and object names; they must match the scene hierarchy, and serialized
    /// values set in the Inspector replace them.
    /// </summary>
    public SaveGames()
    {
        this.generalScriptsName = "GeneralScripts";
        this.ennemyListName = "ZombiesList";
        this.medikitListName = "MedikitsList";
        this.ammoBoxesListName = "AmmoboxesList";
        this.doorListName = "DoorsList";
        this.doorSasIntName = "DoorSasIntPar";
        this.ComputerElectricalName = "ComputerElectrical";
        this.spawnPosBottomName = "spawnPosBottom";
        this.isLoaded = true;
    }
    /// <summary>
    /// Keeps this component alive across Application.LoadLevel, so isLoaded keeps the false value
    /// set by PreLoad and the restore can run in the reloaded scene.
    /// </summary>
    public virtual void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(this);
    }
    public virtual void Update()
    {
        // The restore pass runs once per PreLoad, on an Update where the loaded level is "level1"
        // and isLoaded is false; every reference is looked up again because the reload replaced
        // the previous scene's objects.
        if (UnityEngine.Application.loadedLevelName == "level1" && !this.isLoaded)
        {
            this.isLoading = true;
            this.generalScripts = UnityEngine.GameObject.Find(this.generalScriptsName);
            this.ennemyList = UnityEngine.GameObject.Find(this.ennemyListName);
            this.medikitList = UnityEngine.GameObject.Find(this.medikitListName);
            this.ammoList = UnityEngine.GameObject.Find(this.ammoBoxesListName);
            this.doorList = UnityEngine.GameObject.Find(this.doorListName);
            // GameObject.Find only returns active objects; a name with a slash, such as
            // "Elevator/ElevatorCab", is resolved as a child path below a parent.
            this.playerObject = UnityEngine.GameObject.Find("Player");
            this.shotgunToPick = UnityEngine.GameObject.Find("ShotGunToPick");
            this.doorSasInt = UnityEngine.GameObject.Find(this.doorSasIntName);
            this.ComputerElectrical = UnityEngine.GameObject.Find(this.ComputerElectricalName);
            this.spawnPosBottom = UnityEngine.GameObject.Find(this.spawnPosBottomName);
            this.elevator = UnityEngine.GameObject.Find("Elevator/ElevatorCab");
            this.saveColliderElec1 = UnityEngine.GameObject.Find("SaveColliders/SaveElec1");
            this.saveCorridor = UnityEngine.GameObject.Find("SaveColliders/SaveCorridor");
            this.saveCorridorBottom = UnityEngine.GameObject.Find("SaveColliders/SaveSecondFloor");
            // PlayerPrefs.GetInt returns 0 for an absent key, so without an earlier SaveGame, or
            // after NewGame, the level keeps the items placed in the scene.
            if (UnityEngine.PlayerPrefs.GetInt("savedGame") == 1)
            {
                this.LoadGame();
            }
            // Set after the restore so that later frames skip the lookups and LoadGame runs only
            // once.
            this.isLoaded = true;
            this.isLoading = false;
        }
        // Both keys are polled every frame, whatever level is loaded; F5 always reloads "level1".
        if (UnityEngine.Input.GetKeyDown("f4"))
        {
            this.SaveGame();
        }
        if (UnityEngine.Input.GetKeyDown("f5"))
        {
            this.PreLoad();
        }
    }
    public virtual void SaveGame()
    {
        // The flag is written first; LoadGame relies on every key written below, so a restore is
        // only complete after a full SaveGame.
        UnityEngine.PlayerPrefs.SetInt("savedGame", 1);
        string items = string.Empty;
        System.Collections.IEnumerator enemies = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.ennemyList.transform);
        while (enemies.MoveNext())
        {
            UnityEngine.Transform enemy;
            enemy = ((UnityEngine.Transform)(RuntimeServices.Coerce(enemies.Current, typeof(UnityEngine.Transform))));
            // Enemies, medkits and ammo boxes whose name does not match an entry in totalList are
            // left out of the save.
            if (this.GetPrefabId(enemy.name) > -1)
            {
                // Each item adds a record "/type*id*px*py*pz*rx*ry*rz*rw". For example, enemy id 2
                // at (1, 0, 3.5) with identity rotation gives "/ennemy*2*1*0*3.5*0*0*0*1", which
                // LoadGame splits into fields[0]="ennemy" through fields[8]="1".
                items = RuntimeServices.op_Addition(items, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("/ennemy*", this.GetPrefabId(enemy.name)), "*"), enemy.position.x), "*"), enemy.position.y), "*"), enemy.position.z));
                UnityScript.Lang.UnityRuntimeServices.Update(enemies, enemy);
                // The second append adds the four quaternion components, so each record has nine
                // '*'-separated fields.
                items = RuntimeServices.op_Addition(items, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("*", enemy.rotation.x), "*"), enemy.rotation.y), "*"), enemy.rotation.z), "*"), enemy.rotation.w));
                UnityScript.Lang.UnityRuntimeServices.Update(enemies, enemy);
            }
        }
        System.Collections.IEnumerator medkits = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.medikitList.transform);
        while (medkits.MoveNext())
        {
            UnityEngine.Transform medkit;
            medkit = ((UnityEngine.Transform)(RuntimeServices.Coerce(medkits.Current, typeof(UnityEngine.Transform))));
            if (this.GetPrefabId(medkit.name) > -1)
            {
                items = RuntimeServices.op_Addition(items, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("/medkit*", this.GetPrefabId(medkit.name)), "*"), medkit.position.x), "*"), medkit.position.y), "*"), medkit.position.z));
                UnityScript.Lang.UnityRuntimeServices.Update(medkits, medkit);
                items = RuntimeServices.op_Addition(items, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("*", medkit.rotation.x), "*"), medkit.rotation.y), "*"), medkit.rotation.z), "*"), medkit.rotation.w));
                UnityScript.Lang.UnityRuntimeServices.Update(medkits, medkit);
            }
        }
        System.Collections.IEnumerator ammoBoxes = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.ammoList.transform);
        while (ammoBoxes.MoveNext())
        {
            UnityEngine.Transform ammoBox;
            ammoBox = ((UnityEngine.Transform)(RuntimeServices.Coerce(ammoBoxes.Current, typeof(UnityEngine.Transform))));
            if (this.GetPrefabId(ammoBox.name) > -1)
            {
                items = RuntimeServices.op_Addition(items, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("/ammoBoxes*", this.GetPrefabId(ammoBox.name)), "*"), ammoBox.position.x), "*"), ammoBox.position.y), "*"), ammoBox.position.z));
                UnityScript.Lang.UnityRuntimeServices.Update(ammoBoxes, ammoBox);
                items = RuntimeServices.op_Addition(items, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("*", ammoBox.rotation.x), "*"), ammoBox.rotation.y), "*"), ammoBox.rotation.z), "*"), ammoBox.rotation.w));
                UnityScript.Lang.UnityRuntimeServices.Update(ammoBoxes, ammoBox);
            }
        }
        // Enemies, medkits and ammo boxes share this single key; the type tag at the start of each
        // record tells CreatePrefab which container to parent the instance to.
        UnityEngine.PlayerPrefs.SetString("ennemyList", items);
        string openDoors = string.Empty;
        System.Collections.IEnumerator doors = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.doorList.transform);
        while (doors.MoveNext())
        {
            UnityEngine.Transform door;
            door = ((UnityEngine.Transform)(RuntimeServices.Coerce(doors.Current, typeof(UnityEngine.Transform))));
            // The "montant" name is tested before the OpenDoor call, so that child is never asked
            // for an OpenDoor component. Every other child must have one, including the two
            // elevator doors, which are tested only after the call and then left out.
            if (door.name != "montant" && RuntimeServices.ToBool(RuntimeServices.Invoke(door.GetComponent("OpenDoor"), "isOpened", new object[0 ]))
                && door.name != "DoorElevDown"
                && door.name != "DoorElevUp")
            {
                // The open doors become names with a leading slash, for example "/DoorA/DoorB";
                // LoadGame finds each one as "DoorsList/" + name, so names must be unique within
                // DoorsList.
                openDoors = RuntimeServices.op_Addition(openDoors, RuntimeServices.op_Addition("/", door.name));
                UnityScript.Lang.UnityRuntimeServices.Update(doors, door);
            }
        }
        UnityEngine.PlayerPrefs.SetString("listDoorsString", openDoors);
        if (this.spawnPosBottom.transform)
        {
            System.Collections.IEnumerator spawns;
            // "false" is the default; it becomes "true" only when the first child's spawnZombies
            // component reports alreayTriggered, and LoadGame restores that value on GetChild(0).
            UnityEngine.PlayerPrefs.SetString("destroySpawn", "false");
            spawns = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.spawnPosBottom.transform);
            if (spawns.MoveNext())
            {
                UnityEngine.Transform spawn;
                spawn = ((UnityEngine.Transform)(RuntimeServices.Coerce(spawns.Current, typeof(UnityEngine.Transform))));
                if (RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(spawn.GetComponent("spawnZombies"), "alreayTriggered")))
                {
                    UnityEngine.PlayerPrefs.SetString("destroySpawn", "true");
                }
            }
        }
        // Unity's null test also treats a destroyed object as null, so 1 is stored when the object
        // is gone or was never found and 0 when it still exists.
        if (!this.shotgunToPick)
        {
            UnityEngine.PlayerPrefs.SetInt("ShotGunToPick", 1);
        }
        else
        {
            UnityEngine.PlayerPrefs.SetInt("ShotGunToPick", 0);
        }
        // Boolean properties are stored through ToString as "True" or "False"; bool.Parse in
        // LoadGame accepts either case.
        UnityEngine.PlayerPrefs.SetString("DoorSasInt", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.doorSasInt.GetComponent("DoorSasInt"), "elec").ToString());
        UnityEngine.PlayerPrefs.SetString("doorsStatus", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.generalScripts.GetComponent("ElectricalState"), "doors").ToString());
        UnityEngine.PlayerPrefs.SetString("getFuseStatus", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.generalScripts.GetComponent("ElectricalState"), "getFuse").ToString());
        UnityEngine.PlayerPrefs.SetString("computersStatus", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.generalScripts.GetComponent("ElectricalState"), "computers").ToString());
        // UnboxInt32 requires the step and hitPoints values to be boxed ints.
        UnityEngine.PlayerPrefs.SetInt("computersElecStep", RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.ComputerElectrical.GetComponent("ComputerElectrical"), "step")));
        UnityEngine.PlayerPrefs.SetInt("playerHP", RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.playerObject.GetComponent("PlayerDamage"), "hitPoints")));
        // Stored as "x/y/z/qx/qy/qz/qw". For example, "1.5/0/-2/0/0.7071/0/0.7071" is read back by
        // LoadGame as pose[0] to pose[6].
        UnityEngine.PlayerPrefs.SetString("playerPos", RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.playerObject.transform.position.x, "/"), this.playerObject.transform.position.y), "/"), this.playerObject.transform.position.z), "/"), this.playerObject.transform.rotation.x), "/"), this.playerObject.transform.rotation.y), "/"), this.playerObject.transform.rotation.z), "/"), this.playerObject.transform.rotation.w));
        UnityEngine.GameObject mp5;
        // The weapon objects are looked up by path on every save rather than cached, and each must
        // have a gunscript component.
        mp5 = UnityEngine.GameObject.Find("Weapon Camera/MP5");
        // Stored as "clips/ammoLeft", for example "3/25"; the dynamic addition joins whatever
        // values the two properties hold, and LoadGame expects both to parse as ints.
        UnityEngine.PlayerPrefs.SetString("mp5Ammo", ((string)(RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(mp5.GetComponent("gunscript"), "clips"), "/"), UnityScript.Lang.UnityRuntimeServices.GetProperty(mp5.GetComponent("gunscript"), "ammoLeft")), typeof(string)))));
        UnityEngine.GameObject shotgun;
        shotgun = UnityEngine.GameObject.Find("Weapon Camera/Shotgun");
        UnityEngine.PlayerPrefs.SetString("shotgunAmmo", ((string)(RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(shotgun.GetComponent("gunscript"), "clips"), "/"), UnityScript.Lang.UnityRuntimeServices.GetProperty(shotgun.GetComponent("gunscript"), "ammoLeft")), typeof(string)))));
        // Two flags are saved for each of the three save-trigger objects; both corridor objects
        // use the same "saveCorridor" component.
        UnityEngine.PlayerPrefs.SetString("saveColliderElecAlready1", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.saveColliderElec1.GetComponent("saveElec"), "alreadySaved1").ToString());
        UnityEngine.PlayerPrefs.SetString("saveColliderElecAlready2", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.saveColliderElec1.GetComponent("saveElec"), "alreadySaved2").ToString());
        UnityEngine.PlayerPrefs.SetString("saveCorridorAlready1", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.saveCorridor.GetComponent("saveCorridor"), "alreadySaved1").ToString());
        UnityEngine.PlayerPrefs.SetString("saveCorridorAlready2", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.saveCorridor.GetComponent("saveCorridor"), "alreadySaved2").ToString());
        UnityEngine.PlayerPrefs.SetString("saveCorridorBottomAlready1", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.saveCorridorBottom.GetComponent("saveCorridor"), "alreadySaved1").ToString());
        UnityEngine.PlayerPrefs.SetString("saveCorridorBottomAlready2", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.saveCorridorBottom.GetComponent("saveCorridor"), "alreadySaved2").ToString());
    }
    public virtual void PreLoad()
    {
        // Clearing the flag before reloading makes the next Update in "level1" run the lookup
        // pass; whether LoadGame follows depends only on the "savedGame" key.
        this.isLoaded = false;
        UnityEngine.Application.LoadLevel("level1");
    }
    public virtual void NewGame()
    {
        // The saved strings remain in PlayerPrefs but are ignored until SaveGame sets the flag
        // back to 1.
        UnityEngine.PlayerPrefs.SetInt("savedGame", 0);
        this.PreLoad();
    }
    public virtual void LoadGame()
    {
        // The scene's own items are removed first, and the saved ones are recreated afterwards.
        // Object.Destroy takes effect after the current update, so destroyed children stay in the
        // hierarchy while these loops enumerate them.
        System.Collections.IEnumerator enemies = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.ennemyList.transform);
        while (enemies.MoveNext())
        {
            UnityEngine.Transform enemy;
            enemy = ((UnityEngine.Transform)(RuntimeServices.Coerce(enemies.Current, typeof(UnityEngine.Transform))));
            UnityEngine.Object.Destroy(enemy.gameObject);
            UnityScript.Lang.UnityRuntimeServices.Update(enemies, enemy);
        }
        System.Collections.IEnumerator medkits = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.medikitList.transform);
        while (medkits.MoveNext())
        {
            UnityEngine.Transform medkit;
            medkit = ((UnityEngine.Transform)(RuntimeServices.Coerce(medkits.Current, typeof(UnityEngine.Transform))));
            UnityEngine.Object.Destroy(medkit.gameObject);
            UnityScript.Lang.UnityRuntimeServices.Update(medkits, medkit);
        }
        System.Collections.IEnumerator ammoBoxes = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.ammoList.transform);
        while (ammoBoxes.MoveNext())
        {
            UnityEngine.Transform ammoBox;
            ammoBox = ((UnityEngine.Transform)(RuntimeServices.Coerce(ammoBoxes.Current, typeof(UnityEngine.Transform))));
            UnityEngine.Object.Destroy(ammoBox.gameObject);
            UnityScript.Lang.UnityRuntimeServices.Update(ammoBoxes, ammoBox);
        }
        string items = UnityEngine.PlayerPrefs.GetString("ennemyList");
        // The leading '/' of each record makes the first element empty: "/ennemy*2*..." splits
        // into "" and "ennemy*2*...". An empty saved string gives a single "" and restores
        // nothing.
        string[] records = items.Split('/');
        int length = UnityScript.Lang.Extensions.get_length(records);
        for (int i = 0; i < length; i++)
        {
            if (records[i] != string.Empty)
            {
                string[] fields;
                fields = records[i].Split('*');
                float x;
                x = UnityScript.Lang.UnityBuiltins.parseFloat(fields[2]);
                float y;
                y = UnityScript.Lang.UnityBuiltins.parseFloat(fields[3]);
                float z;
                z = UnityScript.Lang.UnityBuiltins.parseFloat(fields[4]);
                UnityEngine.Vector3 prefabPosition;
                prefabPosition = new UnityEngine.Vector3(x, y, z);
                UnityEngine.Quaternion prefabRotation;
                prefabRotation = new UnityEngine.Quaternion(UnityScript.Lang.UnityBuiltins.parseFloat(fields[5]), UnityScript.Lang.UnityBuiltins.parseFloat(fields[6]), UnityScript.Lang.UnityBuiltins.parseFloat(fields[7]), UnityScript.Lang.UnityBuiltins.parseFloat(fields[8]));
                // fields[1] is the totalList index found by GetPrefabId at save time; items that
                // got -1 were never written, so every saved index was valid for the prefab table
                // that existed then.
                this.CreatePrefab(fields[0], int.Parse(fields[1]), prefabPosition, prefabRotation);
            }
        }
        // When the saved flag is 1, "Activate" is sent to shotgunToPick once, whatever the number
        // of restored items.
        if (RuntimeServices.EqualityOperator(UnityEngine.PlayerPrefs.GetInt("ShotGunToPick"), 1))
        {
            this.shotgunToPick.SendMessage("Activate");
        }
        string openDoors;
        openDoors = UnityEngine.PlayerPrefs.GetString("listDoorsString");
        if (openDoors != string.Empty)
        {
            string[] doorNames;
            doorNames = openDoors.Split('/');
            length = UnityScript.Lang.Extensions.get_length(doorNames);
            for (int i = 0; i < length; i++)
            {
                if (doorNames[i] != string.Empty)
                {
                    // Each saved door is looked up by its path under DoorsList, and Open is
                    // invoked on its OpenDoor component; a door missing from the scene makes Find
                    // return null and the call throws.
                    UnityScript.Lang.UnityRuntimeServices.Invoke(UnityEngine.GameObject.Find(RuntimeServices.op_Addition("DoorsList/", doorNames[i])).GetComponent("OpenDoor"), "Open", new object[0 ], typeof(UnityEngine.MonoBehaviour));
                }
            }
        }
        // Every bool.Parse and int.Parse below needs a key written by SaveGame; an absent key
        // reads as an empty string and makes Parse throw.
        RuntimeServices.SetProperty(this.doorSasInt.GetComponent("DoorSasInt"), "elec", bool.Parse(UnityEngine.PlayerPrefs.GetString("DoorSasInt")));
        // When elec is restored as true, the ambient light is set to black.
        if (RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.doorSasInt.GetComponent("DoorSasInt"), "elec")))
        {
            UnityEngine.RenderSettings.ambientLight = UnityEngine.Color.black;
        }
        RuntimeServices.SetProperty(this.generalScripts.GetComponent("ElectricalState"), "doors", bool.Parse(UnityEngine.PlayerPrefs.GetString("doorsStatus")));
        RuntimeServices.SetProperty(this.generalScripts.GetComponent("ElectricalState"), "getFuse", bool.Parse(UnityEngine.PlayerPrefs.GetString("getFuseStatus")));
        // A fuse already taken in the save is removed from the reloaded scene by destroying the
        // "FuseTake" object.
        if (RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.generalScripts.GetComponent("ElectricalState"), "getFuse")))
        {
            UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("FuseTake"));
        }
        RuntimeServices.SetProperty(this.generalScripts.GetComponent("ElectricalState"), "computers", bool.Parse(UnityEngine.PlayerPrefs.GetString("computersStatus")));
        RuntimeServices.SetProperty(this.ComputerElectrical.GetComponent("ComputerElectrical"), "step", UnityEngine.PlayerPrefs.GetInt("computersElecStep"));
        // Health and computer step are restored directly from the ints written by SaveGame.
        RuntimeServices.SetProperty(this.playerObject.GetComponent("PlayerDamage"), "hitPoints", UnityEngine.PlayerPrefs.GetInt("playerHP"));
        string[] pose;
        pose = UnityEngine.PlayerPrefs.GetString("playerPos").Split('/');
        // pose[0..2] are the position and pose[3..6] the quaternion, in the order SaveGame wrote
        // them.
        this.playerObject.transform.position = new UnityEngine.Vector3(float.Parse(pose[0]), float.Parse(pose[1]), float.Parse(pose[2]));
        this.playerObject.transform.rotation = new UnityEngine.Quaternion(float.Parse(pose[3]), float.Parse(pose[4]), float.Parse(pose[5]), float.Parse(pose[6]));
        UnityEngine.GameObject mp5;
        mp5 = UnityEngine.GameObject.Find("Weapon Camera/MP5");
        string[] ammo;
        ammo = UnityEngine.PlayerPrefs.GetString("mp5Ammo").Split('/');
        // ammo[0] holds the clips and ammo[1] the ammoLeft, from the "clips/ammoLeft" string; the
        // same array is then reused for the shotgun.
        RuntimeServices.SetProperty(mp5.GetComponent("gunscript"), "clips", int.Parse(ammo[0]));
        RuntimeServices.SetProperty(mp5.GetComponent("gunscript"), "ammoLeft", int.Parse(ammo[1]));
        UnityEngine.GameObject shotgun;
        shotgun = UnityEngine.GameObject.Find("Weapon Camera/Shotgun");
        ammo = UnityEngine.PlayerPrefs.GetString("shotgunAmmo").Split('/');
        RuntimeServices.SetProperty(shotgun.GetComponent("gunscript"), "clips", int.Parse(ammo[0]));
        RuntimeServices.SetProperty(shotgun.GetComponent("gunscript"), "ammoLeft", int.Parse(ammo[1]));
        // The six save-trigger flags are written back to the same objects and properties SaveGame
        // read them from.
        RuntimeServices.SetProperty(this.saveColliderElec1.GetComponent("saveElec"), "alreadySaved1", bool.Parse(UnityEngine.PlayerPrefs.GetString("saveColliderElecAlready1")));
        RuntimeServices.SetProperty(this.saveColliderElec1.GetComponent("saveElec"), "alreadySaved2", bool.Parse(UnityEngine.PlayerPrefs.GetString("saveColliderElecAlready2")));
        RuntimeServices.SetProperty(this.saveCorridor.GetComponent("saveCorridor"), "alreadySaved1", bool.Parse(UnityEngine.PlayerPrefs.GetString("saveCorridorAlready1")));
        RuntimeServices.SetProperty(this.saveCorridor.GetComponent("saveCorridor"), "alreadySaved2", bool.Parse(UnityEngine.PlayerPrefs.GetString("saveCorridorAlready2")));
        RuntimeServices.SetProperty(this.saveCorridorBottom.GetComponent("saveCorridor"), "alreadySaved1", bool.Parse(UnityEngine.PlayerPrefs.GetString("saveCorridorBottomAlready1")));
        RuntimeServices.SetProperty(this.saveCorridorBottom.GetComponent("saveCorridor"), "alreadySaved2", bool.Parse(UnityEngine.PlayerPrefs.GetString("saveCorridorBottomAlready2")));
        // GetChild(0) matches the first child that SaveGame inspected; if spawnPosBottom has no
        // children, this throws.
        RuntimeServices.SetProperty(this.spawnPosBottom.transform.GetChild(0).GetComponent("spawnZombies"), "alreayTriggered", bool.Parse(UnityEngine.PlayerPrefs.GetString("destroySpawn")));
    }
    public virtual int GetPrefabId(string prefabName)
    {
        // Linear scan by name in which later matches overwrite earlier ones, so duplicate names
        // resolve to the highest index. For example, names [Zombie, Medikit, Zombie] give 2 for
        // "Zombie", and an unknown name gives -1 along with a log line.
        int result;
        result = -1;
        int length;
        length = UnityScript.Lang.Extensions.get_length(this.totalList);
        for (int i = 0; i < length; i++)
        {
            if (RuntimeServices.EqualityOperator(this.totalList[i].name, prefabName)) result = i;
        }
        if (result == -1)
        {
            UnityEngine.Debug.Log(RuntimeServices.op_Addition("Error, prefab not found! ", prefabName));
        }
        return result;
    }
    public virtual void CreatePrefab(string prefabType, int prefabId, UnityEngine.Vector3 prefabPosition, UnityEngine.Quaternion prefabRotation)
    {
        UnityEngine.GameObject instance;
        // An id outside totalList throws. Instantiate normally adds "(Clone)" to the name, so the
        // name is reset to the prefab's; a restored item can then be found by GetPrefabId when
        // saving again.
        instance = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(this.totalList[prefabId], prefabPosition, prefabRotation)));
        instance.name = this.totalList[prefabId].name;
        // Only "ennemy", "medkit" and "ammoBoxes" choose a container; any other tag leaves the
        // instance at the scene root, where the next save does not see it.
        if (RuntimeServices.EqualityOperator(prefabType, "ennemy"))
        {
            instance.transform.parent = this.ennemyList.transform;
        }
        if (RuntimeServices.EqualityOperator(prefabType, "medkit"))
        {
            instance.transform.parent = this.medikitList.transform;
        }
        if (RuntimeServices.EqualityOperator(prefabType, "ammoBoxes"))
        {
            instance.transform.parent = this.ammoList.transform;
        }
    }
    public virtual void Main()
    {
    }
}
