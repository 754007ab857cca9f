using UnityEngine;

public class scr_ballMov : MonoBehaviour {

    private GameObject objGameController;

    [HideInInspector]
    //el "-1" es izquierda, "0" es quieto y "1" es derecha
    public int dir;

    private float vel;

    private float camWdth;

    [HideInInspector]
    public float bonus1;

    [HideInInspector]
    //la velocidad para agrandar-achicar la bola.
    public float ballChangeSizeVel;
    [HideInInspector]
    public Vector3 ballSize;

    [HideInInspector]
    //Propiedad de la parte del escudo del personaje.
    public int shield;

    //variable para obtener la posición x del mouse (se puede usar en cualquier momento)
    private Vector3 mousePosition;

    // Use this for initialization
    void Start () {
        //Asignar el controlador del juego a la variable por el nombre que le puse.
        objGameController = GameObject.Find("obj_gameController");
        vel = objGameController.GetComponent<scr_gameController>().ballVel;
        camWdth = Camera.main.orthographicSize * 2.0f * Camera.main.aspect;

    }

    // Update is called once per frame
    void Update () {
        //consultar la posición mouse con la función Input.mousePosition y convertido con .WorldPoint a mundo
        mousePosition = Input.mousePosition;
        mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);

        if (!objGameController.GetComponent<scr_gameController>().pause) {
            bonus1 = objGameController.GetComponent<scr_gameController>().bonus1;
            //Detectar si el personaje esta muerto o aperando ir en la partida
            if (!objGameController.GetComponent<scr_gameController>().dead) {
                //mover el personaje si esta vivo con "dir" y la velocidad.
                transform.position += new Vector3((vel / 10) * dir * Time.deltaTime * 5.0f * bonus1 * (objGameController.GetComponent<scr_gameController>().extraVel * 0.7f), 0, 0);

            } else {
                //mover el personaje si esta muerto con "dir" con la velocidad lenta
                transform.position += new Vector3((vel / 10) * dir * Time.deltaTime * 5 * bonus1 / 5, 0, 0);
            }

            //cambiar la dirección con un click del mouse durante la partida.
            if (objGameController.GetComponent<scr_gameController>().runningGame)
                if (Input.GetMouseButtonDown(0) && mousePosition.y < 9.3f && objGameController.GetComponent<scr_gameController>().runningGame) {
                    swapDir();
                }

            //valores de rebote en los costados de la pantalla.
            if (GameObject.Find("obj_master").GetComponent<scr_master>().movedBall == GetComponent<scr_chooseBall>().positionInArray) {
                if (objGameController.GetComponent<scr_gameController>().startingGame || objGameController.GetComponent<scr_gameController>().runningGame) {
                    //derecha
                    if (transform.position.x + (GetComponent<Collider2D>().bounds.size.x / 2) >= camWdth / 2) {
                        dir = -1;
                    }

                    //izquierda
                    if (transform.position.x - (GetComponent<Collider2D>().bounds.size.x / 2) <= -camWdth / 2) {
                        dir = 1;
                    }
                }
            }

            //agrandar-achicar la bola.
            if (ballSize != transform.localScale) {
                transform.localScale = Vector3.Slerp(transform.localScale, ballSize, ballChangeSizeVel);
            }
            
        }
    }

    void swapDir() {
        dir = dir * -1;
    }

    //permitir hacer continue con click
    void OnMouseDown() {

        if (objGameController.GetComponent<scr_gameController>().pause) {
            objGameController.GetComponent<scr_gameController>().pause = false;
        }
    }

    //Cosas que suceden al colicionar con enemigos u objetos de Bonus
    void OnTriggerEnter2D(Collider2D col) {

        //detectar colision con enemigos y ver si tiene escudo o no.
        if (col.gameObject.tag == "Enemy") {
            if (shield == 0) {
                objGameController.GetComponent<scr_gameController>().dead = true;
            } else if (shield > 0) {
                Destroy(col.gameObject);
            }
        }

        //detectar colisiones con los bonus
        if (col.gameObject.tag == "Bonus") {
            GameObject.Find("obj_master").GetComponent<scr_master>().bonusSound();
            //sumar puntos en 10 veces el valor del multiplicador.
            objGameController.GetComponent<scr_gameController>().points += 10 * objGameController.GetComponent<scr_gameController>().bonusForPoints;
            //Resetear lo efectos de los bonus que tuvieran efecto temporal, cuando se agarra un bonus nuevo temporal
            objGameController.GetComponent<scr_gameController>().ressetBonusEffects();

            //Activar efecto texto y darle color en la variable del controlador de juego
            objGameController.GetComponent<scr_gameController>().bonus = col.gameObject.GetComponent<scr_bonus>().number;

            //Darle tiempo cero al efecto de texto de bonus para mostrarlo
            objGameController.GetComponent<scr_gameController>().bonusTimer = 0;

            //Destruir el objeto de tipo Bonus.
            Destroy(col.gameObject);
        }

    }
}
