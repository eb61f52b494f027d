/*
 * Runs the endless-road spawn loop for the zombie drive game. Start turns the spawnObstacles table
 * into a weighted list, and Update first picks up the player from HR_GamePlayHandler if none is
 * assigned, then moves the status from Wait to Gaming. While Gaming, it waits out startDelay, then
 * measures distance driven and, each time a random gap is covered, places an obstacle
 * groundRepeatDistance ahead of the player; after every spawnPickupRate obstacles it places the
 * next pickup instead, cycling through spawnPickups.
 */
using UnityEngine;
using ZombieDriveGame.Types;

namespace ZombieDriveGame
{
    public class ZDGGameController : Cyvotor_ComponentSingletonObject<ZDGGameController>
    {
        [Tooltip("The player object assigned from the scene")]
        public HR_PlayerHandler playerObject;
        [Tooltip("How far should the player move before the ground object repeats")]
        public float groundRepeatDistance = 20;
        [Tooltip("The edge of the street where there is a railing that bounces the player back")]
        public float streetEdge = 2;
        
        internal float turnDirection;

        [Tooltip("A list of all the obstacles that can be spawned, some good and some bad")]
        public Spawn[] spawnObstacles;
        /// <summary>
        /// Weighted pool: each Spawn appears spawnChance times, e.g. A with chance 3 and B with
        /// chance 1 gives [A, A, A, B], so A is picked 75% of the time.
        /// </summary>
        internal Spawn[] spawnObstaclesList;
        [Tooltip("A list of all items you can pick up, which appear only at a certain rate")]
        public Transform[] spawnPickups;
        [Tooltip("The rate at which a pickup appear. For example if set to 50, we will create 50 obstacles before showing an item pickup")]
        public int spawnPickupRate = 50;
        [Tooltip("How gap between each two obstacles")]
        public Vector2 spawnGap = new Vector2(1, 2);
        /// <summary>
        /// Obstacles still to spawn before the next pickup.
        /// </summary>
        internal int spawnPickupRateCount;
        internal int spawnPickupIndex;
        /// <summary>
        /// Distance left until the next spawn, reduced by speed times frame time rather than by
        /// time alone.
        /// </summary>
        internal float spawnGapCount;
        internal bool isSpawning = true;
        [Tooltip("How long to wait before starting the game. Ready?GO! time")]
        public float startDelay = 1;
        internal GameStatus gameStatus;
        private int deathCount;
        /// <summary>
        /// Kept as a field but used only as the loop counter in Start.
        /// </summary>
        internal int index;

        public enum GameStatus
        {
            Wait = 0,
            Gaming = 1,
            ResetPlayer = 2,
            WaitGameOver = 3,
            GameOver = 4
        }

        public GameStatus getGameStatus
        {
            get
            {
                return gameStatus;
            }
        }

        public int getDeathCount
        {
            get
            {
                return deathCount;
            }
        }


        // Use this for initialization
        void Start()
        {
            // Total of all spawnChance values, which is the length of the weighted pool.
            int weight = 0;
            int count = 0;
            //First loop to find out how big the new array must be
            for (index = 0; index < spawnObstacles.Length; index++)
            {
                weight += spawnObstacles[index].spawnChance;
            }
            //Create the new array with right size
            spawnObstaclesList = new Spawn[weight];
            //Second loop to fill in the new array elements
            for (index = 0; index < spawnObstacles.Length; index++)
            {
                for (int i = 0; i < spawnObstacles[index].spawnChance; i++)
                {
                    spawnObstaclesList[count] = spawnObstacles[index];
                    count++;
                }
            }
            // The first pickup appears only after a full spawnPickupRate obstacles.
            spawnPickupRateCount = spawnPickupRate;
            spawnGapCount = Random.Range(spawnGap.x, spawnGap.y);
        }

        // Update is called once per frame
        void Update()
        {
            // Polled each frame until the gameplay handler has a player, since spawning reads the
            // player's speed and position.
            if (playerObject == null && HR_GamePlayHandler.Instance.getPlayer != null)
            {
                playerObject = HR_GamePlayHandler.Instance.getPlayer.GetComponent<HR_PlayerHandler>();
            }

            // Only Wait and Gaming act here; the other statuses leave the controller idle. Wait
            // switches to Gaming in one frame, so Gaming first runs on the next frame.
            switch (gameStatus)
            {
                case GameStatus.Wait:
                    SetGameStatus(GameStatus.Gaming);
                    break;
                case GameStatus.Gaming:
                    Gaming();
                    break;
            }
        }

        void Gaming()
        {
            if (startDelay > 0)
            {
                // The public field itself counts down, so once it reaches zero the delay is not
                // repeated.
                startDelay -= Time.deltaTime;
            }
            else
            {
                if (isSpawning)
                {
                    if (spawnGapCount > 0)
                    {
                        // Converts speed into distance, e.g. speed 10 at 0.02 s per frame removes
                        // 0.2 per frame, so a gap of 1.5 is covered in 8 frames.
                        spawnGapCount -= playerObject.speed * Time.deltaTime;
                    }
                    else
                    {
                        // The gap is rolled before the branch; an obstacle then adds its own
                        // spawnGap to it, while a pickup keeps only the rolled gap.
                        spawnGapCount = Random.Range(spawnGap.x, spawnGap.y);

                        if (spawnPickupRateCount > 0)
                        {
                            // Int Random.Range excludes its upper bound, so the index always lies
                            // within the weighted pool.
                            int obstacleRandom = Mathf.FloorToInt(Random.Range(0, spawnObstaclesList.Length));
                            Transform spawnObject = Instantiate(spawnObstaclesList[obstacleRandom].spawnObject);
                            // Spawns at a random x across the street, groundRepeatDistance ahead
                            // of the player along z.
                            spawnObject.position = new Vector3(Random.Range(-streetEdge, streetEdge), 0, playerObject.transform.position.z + groundRepeatDistance);
                            spawnPickupRateCount -= 1;
                            spawnGapCount += spawnObstaclesList[obstacleRandom].spawnGap;
                        }
                        else
                        {
                            Transform spawnObject = Instantiate(spawnPickups[spawnPickupIndex]);
                            spawnObject.position = new Vector3(Random.Range(-streetEdge, streetEdge), 0, playerObject.transform.position.z + groundRepeatDistance);
                            spawnPickupIndex += 1;
                            // Wraps back to the first pickup after the last one, so pickups come
                            // in a fixed order.
                            if (spawnPickupIndex > spawnPickups.Length - 1)
                            {
                                spawnPickupIndex = 0;
                            }
                            // Restarting the count gives a cycle of spawnPickupRate obstacles
                            // followed by one pickup, e.g. 50 and then 1 with the default rate.
                            spawnPickupRateCount = spawnPickupRate;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only stores the new status; nothing else runs on a change.
        /// </summary>
        public void SetGameStatus(GameStatus setStatus)
        {
            if (gameStatus != setStatus)
            {
                gameStatus = setStatus;
            }
        }

        /// <summary>
        /// Draws the two street edges at plus and minus streetEdge in the editor so the railing
        /// bounds can be seen.
        /// </summary>
        void OnDrawGizmos()
        {
            Gizmos.color = Color.red;
            Gizmos.DrawLine(new Vector3(streetEdge, 1, 0), new Vector3(streetEdge, 0, 10));
            Gizmos.DrawLine(new Vector3(-streetEdge, 1, 0), new Vector3(-streetEdge, 0, 10));
        }
    }
}
