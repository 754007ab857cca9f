/*
 * Runs one round of the game from a single component. Awake loads saved settings and records, and
 * Start makes sure one persistent obj_master exists and registers this controller with it. Update
 * then advances time, speed and the active timed bonus on each frame. The platform, speed and
 * score multipliers stay in public fields, while ball size and shield are written straight onto
 * the ball's scr_ballMov. A death saves any new records and reloads the active scene, so each
 * round starts with a fresh controller that reads its saved state again. UI buttons call
 * startGame, ConfigClick, ShowRecords, swapMusic and swapFx, which flip flags that Update or the
 * save routine picks up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scr_gameController : MonoBehaviour
{
    //----------------------------------------------
    //----------------------------------------------
    //--------Si todo va bien, se activa el anuncio-
    [HideInInspector]
    public bool ADS;
    //--------------------------------------------------------------
    //--------------------------------------------------------------
    //---------------referencia hacia el empty game object
    //--obj_master, en el cual se almacenan las variables que nunca se deben destruir------
    private GameObject objMaster;
    /// <summary>
    /// Prefab that Start clones only when the scene has no object named obj_master; the clone is
    /// renamed to exactly obj_master and kept across scene loads.
    /// </summary>
    public GameObject createObjMaster;
    
    //-------------------------------------------
    //-------------------------------------------
    //-----escenas por las que se pasan durante la ejecucion del juego--
    //--esta es una escena simple en la que se cargarán algunas variables del juego antes de pasar a la escena de juego---
    //--------------------------------------------
    public bool startingGame;
    //-----referentes a si el juego esta corriendo
    public bool runningGame;
    [Header("GAME")]
    public bool loadingGame = true;
    public bool pause;
    public bool showConfig;
    //-----referente a la muerte------
    public bool dead;
    
    public bool showRecords;
    
    
    
    //-----chequean si la musica y los efectos de sonido estan activados y desactivados------
    public bool music = true;
    public bool fx = true;
    //----------
    //----------
    //----Variable para guardar el indice del arreglo del objeto bola elegido para el juego
    [Header("GENERAL")]
    public int choosedBall;
    //------puntos de habilidad para desbloquear la bola que se corresponde con el indice del arreglo---
    public int limitUnlockPoints;
    //---------tiempo para desbloquear la bola que se corresponde con el indice del arreglo--
    public int limitUnlockTime;
    //----Variables para guardar los records del jugador
    public float recordPoints;
    /// <summary>
    /// Best score and longest survival in seconds, alongside recordPoints; they are raised only on
    /// the frame dead is seen, and only when the finished round beats them.
    /// </summary>
    public float recordTimeS;
    //---------------------------------
    //---------------------------------
    //-------aca figuran algunas variables referentes al juego en si
    [HideInInspector]
    public float timer;
    /// <summary>
    /// This class only resets points in startGame and compares it with recordPoints on death.
    /// </summary>
    public float points;
    /// <summary>
    /// Feeds the extraVel formula in Update, so it is the speed gain per 60 seconds of timer.
    /// </summary>
    public float velocityIncrementPerMinute;
    public float ballVel;
    //---------------------------------
    //--------------------------------
    //--------Aumento de velocidad del juego gradualmente---

    [HideInInspector]
    public float extraVel = 1f;
    [Header("Others")]
    //-----si la bola baja por debajo de esta variable, el processo de seleccion de bolas vuelve a comenzar
    public float bottomEdgeToStartGame;


    [Header("BONUS")]
    public int bonus;
    [HideInInspector]
    public float bonusTimer;
    [HideInInspector]
    public bool iconBonusParpadeo;

    [HideInInspector]
    public float bonus1 = 1;
    [HideInInspector]
    public float bonusForPoints = 1;
    [HideInInspector]
    public float bonusVel = 1;

    private float duration;
    /// <summary>
    /// difference holds the seconds left, taken before this frame's delta is added, so it lags the
    /// timer by one frame.
    /// </summary>
    private float difference;
    /// <summary>
    /// Looked up by the Ball tag on each running frame; ressetBonusEffects uses it, so that lookup
    /// must have run first.
    /// </summary>
    private GameObject ball;

    /// <summary>
    /// Unity runs every Awake before any Start, so saved values are in place before the first
    /// Update, including after each scene reload.
    /// </summary>
    private void Awake()
    {
        GetComponent<scr_load>().LoadAllInformation();
        
    }
    /// <summary>
    /// On later loads of the scene the persisted obj_master is found at once, so no second copy is
    /// made; either way the controller then registers itself through gameControllerLoaded.
    /// </summary>
    void Start ()
    {
        
        //--Si no hay un objeto llamado obj_master en la escena, se crea uno------
        //--este objeto contiene la variable objMaster alojada en scr_gameController
        //------------
        //----------
        if (GameObject.Find("obj_master") == null)
        {
            // Unity names the clone with a "(Clone)" suffix, while the Find calls look for the
            // exact name. For "obj_master(Clone)", IndexOf returns 10 and Substring(0, 10) leaves
            // "obj_master", so DontDestroyOnLoad and later lookups reach this clone.
            GameObject newObj = Instantiate(createObjMaster, createObjMaster.transform.position, Quaternion.identity);
            //--Para cambiar el nombre le asigno al objeto un string, usando este ultimo le cambio el nombre. Aqui tengo que hacerlo porque el nuevo objeto no es reconocido por el programa---
            //-------
            int destroyParenthesis = newObj.name.IndexOf("(");
            //---le digo que me el string hay en indexof hasta los parentesis
            newObj.name = newObj.name.Substring(0, destroyParenthesis);
            //---con esta función le digo que del obj original inicie desde 0 hasta la posicion de donde aparece el parentesis, asi el nombre queda sin el parentesis---
            DontDestroyOnLoad(GameObject.Find("obj_master"));
        }
        //--Se le asignan valores a la variable objMaster, que pertence al objeto objMaster alojdo en este script---
        objMaster = GameObject.Find("obj_master");
        //--Para referênciar este objeto al objeto del master es necesario activar esta función que esta alojada en el script de scr_master---
        //-----Asi si en cualquier scr del juego quisiera acceder al objeto del master solo voy a tener que llamar a la variable objMaster--
        objMaster.GetComponent<scr_master>().gameControllerLoaded(gameObject);
        //-------------

    }
    //--------------------------------------------------------
    //--------------------------------------------------------
    void Update ()
    {
        //---------------------------------------------------------------
        //---------------------------------------------------------------
        //---si la bola cae por debajo de un limite debe llamar a la función, no donde se pone en marcha el juego, sino a el proceso de hacer sonar el proceso de eleccion de bolas---
        //-----------------
        //---------------
        if (dead)
        {
            //---en ese caso se hace sonar el sonido de muerte---------------------------
            GameObject.Find("obj_master").GetComponent<scr_master>().deathSound();
            //---Le digo al objeto del master que me haga sonar el método de la animacion de muerte de la mesa---
            GameObject.Find("obj_master").GetComponent<scr_master>().Dead();
            // For example, points 350 against recordPoints 300 makes 350 the new record; a tie
            // leaves the record as it was.
            if (points > recordPoints)
            {
                recordPoints = points;
                
            }
            if (timer > recordTimeS)
            {
                recordTimeS = timer;
            }
            // Saved before the reload because reloading the scene replaces this component and its
            // fields, and the new instance's Awake reads the values back.
            GetComponent<scr_save>().SaveAllInformation();
            
            // The reload also clears dead, pause and the bonus state, since they return to their
            // scene values.
            restartCurrentScene();
        }
        //----------
        //----------
        if (runningGame && !pause)
        {
            // Hides the settings while play runs unpaused.
            showConfig = false;
            //----Que el juego corra y que no este pausado para que el timer se ponga en funcionamiento----
            timer += Time.deltaTime;
            ball = GameObject.FindWithTag("Ball");
            // This is reassigned on every running frame, so any other value put there is
            // overwritten on the next frame. extraVel below grows linearly: with
            // velocityIncrementPerMinute 0.6 and timer 90 s, it is 0.6 / 60 * 90 + 1.1 = 2.0.
            ball.GetComponent<scr_ballMov>().ballChangeSizeVel = 0.2f;
            //------Este valor se multiplica con la velocidad en el script de scr_bolaMov------Es la velocidad que irá aumentando minuto a minuto----
            //---1.1 significa que arranca la velocidad con este multiplicador---
            extraVel = (velocityIncrementPerMinute / 60) * timer + 1.1f;
            // Every case follows the same steps. It applies its effect and takes the seconds left
            // before adding this frame's delta. Then it either ends the bonus at its duration,
            // with bonus set to 0 so the default case restores everything on the next frame, or it
            // raises the blink flag once 1.2 s or less remain. In case 1 at bonusTimer 6.9,
            // difference is 8 - 6.9 = 1.1, so the icon starts blinking.
            switch (bonus)
            {
                //---amplia la plataforma---
                case 1:
                    {
                        // Effects are undone only in the default case, so if bonus changes from 3
                        // straight to 1, bonusVel keeps 0.6 alongside this platform factor.
                        bonus1 = 1.65f;
                        duration = 8f;
                        difference = duration - bonusTimer;
                        bonusTimer += Time.deltaTime;
                        if (bonusTimer >= duration)
                        {
                            // Clearing the timer here lets the next bonus start from zero.
                            bonusTimer = 0;
                            bonus = 0; 
                        }
                        else if (difference <= 1.2f){
                            iconBonusParpadeo = true;
                        }
                        break;
                    }
                //---disminuye la plataforma---
                case 2:
                    {
                        bonus1 = 0.65f;
                        duration = 7f;
                        difference = duration - bonusTimer;
                        bonusTimer += Time.deltaTime;
                        if (bonusTimer >= duration)
                        {
                            bonusTimer = 0;
                            bonus = 0; 
                        }
                        else if (difference <= 1.2f){
                            iconBonusParpadeo = true;
                        }
                        break;
                    }
                //----disminuye velocidad del objeto---
                case 3:
                    {
                        bonusVel = 0.6f;
                        // With 3.25 s, the blink window covers the last 1.2 s, more than a third
                        // of this bonus.
                        duration = 3.25f;
                        difference = duration - bonusTimer;
                        bonusTimer += Time.deltaTime;
                        if (bonusTimer >= duration)
                        {
                            bonusTimer = 0;
                            bonus = 0; 
                        }
                        else if (difference <= 1.2f){
                            iconBonusParpadeo = true;
                        }
                        break;
                    }
                //----aumenta velocidad del objeto----
                case 4:
                    {
                        bonusVel = 1.65f;
                        duration = 5f;
                        difference = duration - bonusTimer;
                        bonusTimer += Time.deltaTime;
                        if (bonusTimer >= duration)
                        {
                            bonusTimer = 0;
                            bonus = 0; 
                        }
                        else if (difference <= 1.2f){
                            iconBonusParpadeo = true;
                        }
                        break;
                    }
                //---bola grande---
                case 5:
                    {
                        // Written on every active frame, so the 0.17 size holds even if the ball
                        // object changes, until the reset puts back 0.1.
                        ball.GetComponent<scr_ballMov>().ballSize = new Vector3(0.17f,0.17f,0.17f);
                        duration = 6f;
                        difference = duration - bonusTimer;
                        bonusTimer += Time.deltaTime;
                        if (bonusTimer >= duration)
                        {
                            bonusTimer = 0;
                            bonus = 0; 
                        }
                        else if (difference <= 1.2f){
                            iconBonusParpadeo = true;
                        }
                        break;
                    }
                //---mas chica la bola---
                case 6:
                    {
                        ball.GetComponent<scr_ballMov>().ballSize = new Vector3(0.05f, 0.05f, 0.05f);
                        duration = 7f;
                        difference = duration - bonusTimer;
                        bonusTimer += Time.deltaTime;
                        if (bonusTimer >= duration)
                        {
                            bonusTimer = 0;
                            bonus = 0;
                        }
                        else if (difference <= 1.2f)
                        {
                            iconBonusParpadeo = true;
                        }
                        break;
                    }
                //---bonus para la puntuacion x2---
                case 7:
                    {
                        bonusForPoints = 2;
                        duration = 10f;
                        difference = duration - bonusTimer;
                        bonusTimer += Time.deltaTime;
                        if (bonusTimer >= duration)
                        {
                            bonusTimer = 0;
                            bonus = 0;
                        }
                        else if (difference <= 1.2f)
                        {
                            iconBonusParpadeo = true;
                        }
                        break;
                    }
                //----bonus para la puntuacion x3----
                case 8:
                    {
                        bonusForPoints = 3;
                        duration = 8f;
                        difference = duration - bonusTimer;
                        bonusTimer += Time.deltaTime;
                        if (bonusTimer >= duration)
                        {
                            bonusTimer = 0;
                            bonus = 0;
                        }
                        else if (difference <= 1.2f)
                        {
                            iconBonusParpadeo = true;
                        }
                        break;
                    }
                //----bonus para el valor del escudo que tiene la bola----
                case 9:
                    {
                        // Adds one on every frame while the bonus runs, so at 60 frames per second
                        // the 5 s bonus builds about 300 before the default case sets shield back
                        // to 0.
                        ball.GetComponent<scr_ballMov>().shield += 1;
                        duration = 5f;
                        difference = duration - bonusTimer;
                        bonusTimer += Time.deltaTime;
                        
                        if (bonusTimer >= duration)
                        {
                            bonusTimer = 0;
                            bonus = 0;
                        }
                        else if (difference <= 1.2f)
                        {
                            iconBonusParpadeo = true;
                        }
                        break;
                    }
                //----default es cuando no hay bonus---
                default:
                    {
                        // Runs on every running frame with no bonus, so the base sizes, shield and
                        // multipliers are set again continuously.
                        ressetBonusEffects();
                        break;
                    }
            }
        }
        else if (pause)
        {
            // While paused the settings panel is forced on; when the game is neither running nor
            // paused, showConfig keeps whatever ConfigClick last gave it.
            showConfig = true;
        }
        else if (runningGame)
        {
            showConfig = false;
        }
    }
    public void restartCurrentScene()
    {
        // Reloads the active scene by its name, so the same level starts again with fresh
        // components.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void ressetBonusEffects()
    {
        iconBonusParpadeo = false;
        // Infinity marks "no bonus running" until a case computes a real remaining time.
        difference = Mathf.Infinity;
        //-------
        bonus1 = 1;
        bonusVel = 1;
        bonusForPoints = 1;
        // 0.1 is the base size between the small (0.05) and large (0.17) bonus sizes.
        ball.GetComponent<scr_ballMov>().ballSize = new Vector3(0.1f, 0.1f, 0.1f);
        ball.GetComponent<scr_ballMov>().shield = 0;
    }
	public void startGame()
    {
        // Saves before the round starts so the current settings are stored even if the round is
        // cut short.
        GetComponent<scr_save>().SaveAllInformation();
        GameObject.Find("obj_master").GetComponent<scr_master>().selectBallSound();
        // With timer at zero, extraVel starts back at 1.1 for the new round.
        points = 0;
        timer = 0;
        startingGame = true;
        showConfig = false;
    }
    public void ShowRecords()
    {
        // Each call flips the records panel between shown and hidden.
        if (showRecords)
        {
            showRecords = false;
        }
        else
        {
            showRecords = true;
        }
    }
    //---si el juego esta corriendo la variable running sera true, por lo tanto la función ConfigClick pausara el juego---
    //---si el juego no corre pero se llegan a mostrar las ruletas de bolas, nos sale la pantalla del config para elegir las bolas---
    public void ConfigClick()
    {
        if (runningGame)
        {
            // While running, the button only toggles pause; Update turns that into showConfig on
            // the next frame.
            pause = !pause;
        }
        else 
        {
            // Outside a round there is no pause state, so the panel is toggled directly.
            showConfig = !showConfig;
        }
    }
    public void swapMusic()
    {
        // Saved at once so the choice persists after a death or a restart.
        music = !music;
        GetComponent<scr_save>().SaveAllInformation();
    }
    public void swapFx()
    {
        // Saved at once, like the music toggle.
        fx = !fx;
        GetComponent<scr_save>().SaveAllInformation();
    }
}
