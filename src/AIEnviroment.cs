/*
 * Shares one sorted view of the race with every AI. A lazily created singleton copies the Brain's
 * cars, boost items and obstacles every 0.15 seconds, drops destroyed objects, and sorts each list
 * by ascending z. Index 0 is then farthest back and the last entry farthest forward. Static
 * queries compare positions read at call time against that order, which can drift until the next
 * refresh. The Nearest lookups expect the matching Have check to pass first and throw otherwise.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class AIEnviroment : MonoBehaviour {

    private static AIEnviroment _instance = null;
    /// <summary>
    /// The first access from anywhere creates a GameObject carrying this component and builds its
    /// lists at once, so queries work before Start; the lists stay empty until the first Update
    /// refresh.
    /// </summary>
    private static AIEnviroment st {
        get {
            if (_instance == null) {
                GameObject go = new GameObject("AIEnviroment");
                _instance = go.AddComponent<AIEnviroment>();

                _instance.initialize();
            }

            return _instance;
        }
    }

    private List<CarControl> cars;
    private List<GameObject> items;
    private List<GameObject> traps;

    private DateTime startTime;
    private bool started;

    private Brain brain;
    private float refreshTimer;

    private CarControlZAscending carAsend;
    private GameObjectZAscending gameObjectAsend;

    public static CarControl Player {
        get {
            // Looks the Brain up by name when Start has not set it yet; if no Brain object exists,
            // brain stays null and reading carContorl throws.
            if (st.brain == null) {
                GameObject brainObject = GameObject.Find("Brain");
                if (brainObject != null) { st.brain = brainObject.GetComponent<Brain>(); }
            }
            return st.brain.carContorl;
        }
    }

    public static bool raceStarted {
        get {
            return st.started;
        }
    }

    public static DateTime raceStartTime {
        get {
            return st.startTime;
        }
    }

    public static bool HaveCar {
        get {
            // Unity's == null is true for destroyed objects, so RemoveAll prunes cars destroyed
            // since the last refresh.
            st.cars.RemoveAll(carIsNull);

            return st.cars.Count > 0;
        }
    }

    public static bool HaveCarInFront(float z) {
        st.cars.RemoveAll(carIsNull);

        if (st.cars.Count == 0) { return false; }

        // Relies on the ascending sort: if the frontmost car is ahead of z, at least one car is.
        return st.cars[st.cars.Count - 1].transform.position.z > z;
    }

    public static void RaceStarted() {
        st.started = true;
        st.startTime = DateTime.Now;
    }

    public static bool HaveCarInBack(float z) {
        st.cars.RemoveAll(carIsNull);

        if (st.cars.Count == 0) { return false; }

        return st.cars[0].transform.position.z < z;
    }

    public static CarControl NearestCarInFront(float z) {
        // Walks from the back and returns the first car ahead of z, which is the closest one in
        // front.
        foreach (CarControl car in st.cars) {
            if (car.transform.position.z > z) { return car; }
        }

        throw new InvalidOperationException("Require HaveCarInFront when get NearestCarInFront.");
    }

    public static CarControl NearestCarInBack(float z) {
        // Walks from the front and returns the first car behind z, which is the closest one
        // behind.
        for (int i = st.cars.Count - 1; i >= 0; i--) {
            if (st.cars[i].transform.position.z >= z) { continue; }
            return st.cars[i];
        }

        throw new InvalidOperationException("Require HaveCarInBack when get NearestCarInBack.");
    }

    public static List<CarControl> CarsInRange(float startZ, float endZ) {
        st.cars.RemoveAll(carIsNull);

        // Returns the cars strictly between startZ and endZ as a slice of the sorted list. With
        // cars at z 0, 5 and 10, the range 2 to 8 gives start and end index 1, so one car. The
        // range 6 to 8 gives start index 2 and end index 1, so the count is 0 and the list is
        // empty.
        if (!HaveCarInFront(startZ) || !HaveCarInBack(endZ)) { return new List<CarControl>(); }

        CarControl start = NearestCarInFront(startZ);
        CarControl end = NearestCarInBack(endZ);

        int startIndex = st.cars.IndexOf(start), endIndex = st.cars.IndexOf(end);

        return st.cars.GetRange(startIndex, endIndex - startIndex + 1);
    }

    public static bool HaveItemInFront(float z) {
        st.items.RemoveAll(gameObjectIsNull);

        if (st.items.Count == 0) { return false; }

        return st.items[st.items.Count - 1].transform.position.z > z;
    }

    public static GameObject NearestItemInFront(float z) {
        foreach (GameObject obj in st.items) {
            if (obj.transform.position.z > z) { return obj; }
        }

        throw new InvalidOperationException("Require HaveItemInFront when get NearestItemInFront.");
    }

    public static List<GameObject> ItemsInFront(float z) {
        for (int i = 0; i < st.items.Count; i++) {
            // Uses >= where the other front queries use >, so an item exactly at z is included; it
            // throws when no item qualifies.
            if (st.items[i].transform.position.z >= z) { return st.items.GetRange(i, st.items.Count - i); }
        }

        throw new InvalidOperationException("Require HaveItemInFront when get NearestItemInFront.");
    }

    public static bool HaveTrapInFront(float z) {
        st.traps.RemoveAll(gameObjectIsNull);

        if (st.traps.Count == 0) { return false; }

        return st.traps[st.traps.Count - 1].transform.position.z > z;
    }

    public static bool HaveTrapInBack(float z) {
        st.traps.RemoveAll(gameObjectIsNull);

        if (st.traps.Count == 0) { return false; }

        return st.traps[0].transform.position.z < z;
    }

    public static GameObject NearestTrapInFront(float z) {
        foreach (GameObject obj in st.traps) {
            if (obj.transform.position.z > z) { return obj; }
        }

        throw new InvalidOperationException("Require HaveTrapInFront when get NearestTrapInFront.");
    }

    public static GameObject NearestTrapInBack(float z) {
        for (int i = st.traps.Count - 1; i >= 0; i--) {
            if (st.traps[i].transform.position.z >= z) { continue; }
            return st.traps[i];
        }

        throw new InvalidOperationException("Require HaveTrapInBack when get NearestTrapInBack.");
    }

    /// <summary>
    /// 取当前车的前方信息
    /// </summary>
    /// <param name="z"></param>
    /// <returns></returns>
    public static List<GameObject> TrapsInFront(float z) {
        st.traps.RemoveAll(gameObjectIsNull);

        for (int i = 0; i < st.traps.Count; i++) {
            // Traps at or behind z are skipped. The first trap ahead starts a slice that runs to
            // the frontmost, and an empty list is returned instead of throwing.
            if (st.traps[i].transform.position.z <= z) { continue; }

            return st.traps.GetRange(i, st.traps.Count - i);
        }

        return new List<GameObject>();
    }

    public static List<GameObject> TrapsInBack(float z) {
        st.traps.RemoveAll(gameObjectIsNull);

        for (int i = st.traps.Count - 1; i >= 0; i--) {
            if (st.traps[i].transform.position.z >= z) { continue; }

            // The first trap behind z, found walking from the front, ends a slice that starts at
            // the rearmost trap.
            return st.traps.GetRange(0, i + 1);
        }

        return new List<GameObject>();
    }

    private void initialize() {
        cars = new List<CarControl>();
        items = new List<GameObject>();
        traps = new List<GameObject>();

        carAsend = new CarControlZAscending();
        gameObjectAsend = new GameObjectZAscending();
        started = false;
    }

    // Use this for initialization
    void Start() {
        try {
            brain = GameObject.Find("Brain").GetComponent<Brain>();
            if (brain == null) {
                throw new FindingFailException("brain is null");
            }
        }
        catch (Exception) {
            Destroy(this);
            throw new FindingFailException("AIEnviroment can't find Brain component.");
        }

        refreshTimer = 0;
    }

    // Update is called once per frame
    void Update() {
        refreshTimer -= Time.deltaTime;

        if (refreshTimer <= 0) {
            // Resetting to a fixed 0.15 instead of adding to the timer means a long frame does not
            // trigger catch-up refreshes.
            refreshTimer = 0.15f;

            cars.Clear();
            cars.InsertRange(0, brain.carLists);
            cars.RemoveAll(carIsNull);
            // Sort reads each car's live z, so the order holds only at this moment and drifts as
            // cars move until the next refresh.
            cars.Sort(carAsend);

            //propLists表示加速物品
            items.Clear();
            items.InsertRange(0, brain.propLists);
            items.RemoveAll(gameObjectIsNull);
            items.Sort(gameObjectAsend);

            traps.Clear();
            traps.InsertRange(0, brain.barrierLists);
            traps.RemoveAll(gameObjectIsNull);
            //警车和卡车不在barrierLists序列里，将它们添加到traps集合里
            foreach (CarControl car in brain.carLists) {
                if (car != null) {
                    if (car.IsPolice || car.IsTruck) {
                        traps.Add(car.gameObject);
                    }
                }
            }
            traps.Sort(gameObjectAsend);
        }
    }

    private void OnDestroy() {
        // Clearing the static reference lets the next static access build a fresh environment.
        _instance = null;
    }

    //清理enviroment感知中的无效内容
    private void clearDestroyed() {
        cars.RemoveAll(carIsNull);
        items.RemoveAll(gameObjectIsNull);
        traps.RemoveAll(gameObjectIsNull);

        started = false;
    }

    private static bool carIsNull(CarControl car) {
        return car == null;
    }

    private static bool gameObjectIsNull(GameObject obj) {
        return obj == null;
    }

    private class CarControlZAscending : IComparer< CarControl > {
        public int Compare(CarControl a, CarControl b) {
            return a.transform.position.z.CompareTo(b.transform.position.z);
        }
    }

    private class GameObjectZAscending : IComparer< GameObject > {
        public int Compare(GameObject a, GameObject b) {
            return a.transform.position.z.CompareTo(b.transform.position.z);
        }
    }
}
