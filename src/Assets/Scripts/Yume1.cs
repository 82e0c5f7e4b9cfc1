using UnityEngine;
using System.Collections;

[System.Serializable]
public class Yume1 : MonoBehaviour {
	//--------------------------------ANALOGICO
	public Transform Limite,Analogico;//Variaveis de Teste(inervais)
	public Transform Botao; 			//Botao Kamehameha
	public Transform Botao2;			//Botao Transf
	public Transform Botao3;			//Botao Soco
	public Transform Botao4;			//Botao ShadowStep
	public int weaponSelecionado;		
	public GameObject Kiblast;			//Arma
	public GameObject[] Weapon = new GameObject[5]; //Array de Armas

	public GameObject targetkiblast; //Onde a arma vai ser instanciada
	public float kiblastvelocity;	//Velocidade da Arma
	public Vector2 PosClique;		//Posição do Clique na tela
	public Vector2 PosLimite;		//Posição do limite
	public Touch Toque; 			//Toque do Analógico
	public float distancia,raio;		// Variaveis auxiliares do analógio
	public bool tocouAnalogico;		//Caso o Personagem apertou o analógico
	public float MaxAcel; 			//Velocidade
	public float AcelAtual; 
	public float MaxRot; 		
	public float RotAtual; 
	public float rotspeed;
	public float a,b,distance; 
	public GUITexture anlgc; 
	public float radius = 5;
	public float maxDistance;
	public float dist;
	public Vector2 dirVector;
	public Rect pixelInset;
	public float normalMultiplier;
	//----------------------------------------------------
	public bool control;			// Se o personagem pode se mover
	public Vector3 destinationposition; 	// os dois proximos vectors são do Movimento analógico
	public Transform ad;			// No Update ele recupera o componente Transform
	public Vector3 movement;				//Vector de movimento;
	public Vector3 aceeel;					// Vector de aceleração
	public bool investida;			// habilidade investida(cannon)
	public bool kame;				//habilidade kamehameha
	public float investidavelocity;	//velocidade da investida
	public GameObject investidaat;	//Efeito da Investida não usado
	public GameObject investieffect;//Efeito da Investida
	//------------------EXP-----------------------------------
	public float levelExp;			//EXP do Personagem
	public float Level ;			//Level do Personagem
	
	//--------------Ataque----------------------------
	public float energia;			//Energia(condiciona o uso de habilidades)
	public bool soco;				// ataque corpo a corpo
	public GameObject socoatk;
	//------------Personagem--------------------------------
	public float vida;				//Vida do personagem
	public float targetMode;		//tempo de espera para as habilidades
	public bool Stun;				//Trava de controle caso o personagem acele um inimigo
	public Color col;				//Cor do personagem
	public bool transforme;			//Trava para o Transformar
	public float transformcolldown;	//Tempo pos transformação
	public float tcTime;			//Duração da transformação
	public GameObject aura;			//Objeto visual do personagem
	public bool kiexp;				//habilidade Kiexpansion
	public GameObject kiexpansionatk;// atk da Kiexpansion
	public bool shadowstep;			//habilidade Shadowstep
	public GameObject Shadowstepobj;//Efeito da shadowstep
	//------------Moedas Inimigos Mortos e PowerUp ---------------------
	public int coin;				//Doujutsu obtidas
	public int coinSilver;			//Katinas obtidas
	public AudioSource coinsound;	//Som das Moedas(desativado)
	public int inimigosmortos;		//inimigos mortos
	public int inimigosmortos1;		//inimigos mortos(usado para a contagem de exp)
	//---------------------------------------------------------------------
	public bool AtivarMove;			//ativar o movimento do personagem na fase 5
	//---------analogico e botões ios--------------
	public int touchcount;			// caso a quantidade de botões na tela
	public GUITexture area;			//Area que faz o analogico digital usar o analogico na tela
	public bool Mouse;				//Caso esteja no PC
	public Vector3 vel;				//velocidade no Pc
	public Vector3 velocidadeVec;	//velocidade
	public float Velocidade;		//velocidade fixa
	public bool inv;				//bool inutilizada
	public float combotime;			//Monitora o comboanimcooldown
	public float combocooldown;		//Tempo para o proximo combo
	public float comboanimtime;		//duração da animação de combo
	public float comboanimcooldown;	//cooldown da animação de combo
	public int combocont;			//monitor da animação de combo
	public int combocontlimit;		//limite de combo
	public GameObject socoatkFinal;	//combo player
	public GameObject socoatkeffect;//combo efeito
	public GameObject socoatkFinaleffect;//combo efeito
	 
	
	
	public virtual void Start (){
		control = true;
		PlayerPrefs.SetInt("VIDA",(int)vida);
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with 0 coins and
		// weapon 0.
		coin = PlayerPrefs.GetInt ("Dinheiro");
		coinSilver = PlayerPrefs.GetInt ("DinheiroSilver");
		
		// GameObject.Find only sees active objects. Each name must exist when Start runs, or
		// .transform throws.
		Limite = GameObject.Find("LimiteAnalogico").transform;
		Analogico = GameObject.Find("analogico").transform;
		Botao = GameObject.Find("Botao1(Shuriken)").transform;
		Botao2 = GameObject.Find("Botao2(Chackra)").transform;
		Botao3 = GameObject.Find("Botao3(Attack)").transform;
		Botao4 = GameObject.Find("Botao4(ShadowStep)").transform;
		area = GameObject.Find("AreaDeToque").GetComponent<GUITexture>();
		
		weaponSelecionado = PlayerPrefs.GetInt("WeaponSelecionado");
	}
	
	public virtual void Awake (){
		// These values are cast to int below, and the cast truncates, so 2.1 through 2.9 all
		// become layer 2, the same layer as ComboK.
		float combo1 = 2.1f;
		float combo2 = 2.2f;
		float combo3 = 2.3f;
		float combo4 = 2.4f;
		float comboTenten2 = 2.5f;
		float comboTenten4 = 2.6f;
		float dance = 2.8f;
		float shurikenSClone = 2.9f;
		float stunHit = 2.7f;
		
		animation["andar_001"].layer = 0;
		animation["ComboK"].layer = 2;
		animation["ComboK_001"].layer = (int)combo1; 
		animation["ComboK_002"].layer = (int)combo2;
		animation["ComboK_003"].layer = (int)combo3;
		animation["ComboK_004"].layer = (int)combo4;
		animation["ComboTenten_002"].layer = (int)comboTenten2;
		animation["ComboTenten_004"].layer = (int)comboTenten4;
		animation["Dance"].layer = (int)dance;
		animation["ShurikenSClone"].layer = (int)shurikenSClone;
		animation["StunHit"].layer = (int)stunHit;
		animation["ShurikenTrow"].layer = 3;
	}
	
	public virtual void FixedUpdate (){
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		// Only one exp point is added per check, however many kills were recorded since. A jump
		// from 5 to 8 kills still gives 1 point.
		if (inimigosmortos > inimigosmortos1) LevelExpUp();
		// At 30 points LevelUp resets exp to 0 and adds one level.
		if (levelExp >= 30) {
				LevelUp ();
		}
		
		// Level is capped at 100, and the capped value is saved only when it went past 100.
		if (Level > 100) {
			Level = 100;
			
			PlayerPrefs.SetInt ("LevelTrey",(int)Level);
		}
		
	}
	
	public virtual void Update () {
		
		// Saved before the clamps below, so a value above 3 can be written for one frame.
		PlayerPrefs.SetInt("VIDA",(int)vida);
		
		if(vida < 0)
			vida = 0;
		
		if(vida > 3)
			vida = 3;
		
		// A negative vida was clamped to 0 just above, so any lethal hit ends here with the object
		// destroyed.
		if(vida == 0)
		Destroy(gameObject);
		
		
		// Energy regenerates 3 per second, so empty to 100 takes about 33 s. Costs are taken later
		// in the coroutines, and a result below 0 is clamped here on the next frame.
		energia += Time.deltaTime * 3;
		
		if(energia < 0)
		energia = 0;
		
		if(energia > 100)
		energia = 100;
		
		if(transforme){
			if(transformcolldown > 0)
			transformcolldown -= Time.deltaTime;
			
			// Cannon and kiexpansion zero transformcolldown, so using either skill ends the
			// transformation on the next frame.
			if(transformcolldown <= 0){
				transformcolldown = 0;
				transforme = false;
				
				// The aura is looked up by its clone name, and only one matching object is
				// destroyed per expiry.
				GameObject auraClone = GameObject.Find("Chackra(Clone)");
				
				if(auraClone)
				Destroy(auraClone);
			}
		}
		
		if(combotime > 0)
		combotime -= Time.deltaTime;
		
		// The chain resets only once combotime crosses below zero. A value of exactly 0 keeps the
		// count.
		if(combotime < 0){
			combotime = 0;
			combocont = 0;
		}
		
		if(comboanimtime > 0)
			comboanimtime -= Time.deltaTime;
			
		if(comboanimtime < 0)
			comboanimtime = 0;
			
		// combocont is raised before the limit check on input, so a press past the limit starts
		// nothing and the count wraps to 0 here.
		if(combocont > combocontlimit)
		combocont = 0;
		
		if(rigidbody.velocity == Vector3.zero)
		animation.CrossFade("CombatPose_005");
		
		if(Stun){
			// IgnoreLayerCollision is global, so while stunned every object on layer 8 passes
			// through every object on layer 11, not only this one.
			Physics.IgnoreLayerCollision(8,11,true);
		}
		else{
			Physics.IgnoreLayerCollision(8,11,false);
		}
		
		if(kame)
		animation.CrossFade("ShurikenTrow");
		
		if(investida)
		animation.CrossFade("ShurikenSClone");
		
		if(kiexp)
		animation.CrossFade("Dance");
		
		if (shadowstep) {
			rigidbody.velocity = transform.forward * investidavelocity;
			animation.CrossFade("chackrabackdash");
		}
		
		
		// This runs after the shadowstep push, so with control off that push is undone for the
		// frame. While soco is set, velocity is left to the combo code below.
		if(!control && !soco)
			rigidbody.velocity = Vector3.zero;
		
		if(soco){
			
			if(combocont == 1)
			{
				animation.CrossFade("ComboTenten_002");
				rigidbody.velocity = transform.forward * 10;
			}
			if(combocont == 2)
			{
				animation.CrossFade("ComboTenten_004");
				rigidbody.velocity = transform.forward * 5;
			}
			if(combocont == 3)
			{
				animation.CrossFade("ComboK_003");
			}
		}
		
		#region "Kame e mouse"
		if(Mouse){
			if(Input.GetMouseButtonUp(0))
			transform.rigidbody.velocity = Vector3.zero;
		
			// Attack has no energy gate, so kiexpansion can start with less than its 60 cost. The
			// first press starts Socoatk, and any later press within the limit starts
			// SocoatkFinal.
			if(Input.GetButtonDown("Attack") && !soco && !shadowstep){
				if(comboanimtime <= 0 && !transforme){
					combocont++;
					
					if(combocont <= combocontlimit){
					soco = true;
					
					if(combocont == 1)
					StartCoroutine(Socoatk());
					
					if(combocont >= 2)
					StartCoroutine (SocoatkFinal());
					}
				}
					if(transforme == true){
					kiexp = true;
					StartCoroutine(kiexpansion());
					
					}
			}
		
			// The transformation checks energy above 60 but spends none.
			if(Input.GetButtonDown("Chackra") && energia > 60 && !shadowstep && !transforme){
				Transformation ();
				transforme = true;
			}
		
			 
			// The gate is above 20 for both branches, though Cannon takes 60.
			if(Input.GetButtonDown("Shuriken") && energia > 20 && !shadowstep){
				if(!transforme) {
					kame = true;
					StartCoroutine(KiBlast());
				}
				
				
				if(transforme) {
					investida = true;
					
					StartCoroutine(Cannon());
				}
			}
		
			if(Input.GetButtonDown("ShadowStep") && energia > 20){
			shadowstep = true;
			StartCoroutine(ShadowStep());
			}
		
			
		
		// Area de observação da posição final do analogico e calculo de sua distancia relatica a movimentação máxima
		ad = (Transform)GetComponent(typeof(Transform));
		pixelInset = Analogico.guiTexture.pixelInset;
		tocouAnalogico = false;	
			// calcula a posição do elementor soft 'Limite.guiTexture.pixelInset.position',
			//usa a posição deste para escalar o valor ao centro do display(pixel coordernate),
			//offset do soft element 'Limite.guiTexture.pixelInset'.
			PosLimite.x = (Screen.width / 2) + (Limite.guiTexture.pixelInset.position.x) + (Limite.guiTexture.pixelInset.width / 2);
			PosLimite.y = (Screen.height / 2) + (Limite.guiTexture.pixelInset.position.y) + (Limite.guiTexture.pixelInset.height / 2);
			
			//Calcula o raio de movimentação seja ele a maior distancia que o analogico
			//que se controla pode chegar para ser movimentado.
			raio = Limite.guiTexture.pixelInset.width / 2;
			
			Vector2 distVecClamp = Vector2.zero;
			Vector2 distTouchVec = Vector2.zero;
			
			//Inicio do analogico move
			if(Input.GetMouseButton (0)){
				
				animation["andar_001"].speed = 5.0F; 	
				animation.Play ("andar_001");
				
				// se o toque está dentro do raio do limitador(tocou no analogico)
				tocouAnalogico = true;

				PosClique = Input.mousePosition;
				distancia = Vector2.Distance(PosClique,PosLimite);
				
				//Encontrando o Centro do Limitador
				a = Limite.guiTexture.pixelInset.width / 2;
				b = Limite.guiTexture.pixelInset.height / 2;
				
				//Mantando o analogico dentro do limitador
					// x position of the toched area and the relative size of the screen,
					// x position of the limitador.
				pixelInset = Analogico.guiTexture.pixelInset;
					// x position towards the touch(clamprs)
				pixelInset.x = PosClique.x - (Screen.width / 2) - (Limite.guiTexture.pixelInset.width / 2) ;
					// adding the pixel inseted to the guiTexture element for all axiis (x and y)
				Analogico.guiTexture.pixelInset = pixelInset;

					// same done to the Y axi
				pixelInset = Analogico.guiTexture.pixelInset;
				// Rect is a value type, so each axis is edited on a copy and written back. The
				// inset is read again first so the x just written is kept.
				pixelInset.y = PosClique.y - (Screen.height / 2) - (Limite.guiTexture.pixelInset.height / 2);
				Analogico.guiTexture.pixelInset = pixelInset;
				
					// estabelecendo os lim&#65533;te non&#65533;nidos do analogico e do vector 2 como limitante ao toque
				distVecClamp = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				// The knob offset is clamped to raio pixels, so the knob stays inside the Limite
				// circle however far the pointer goes.
				distVecClamp = Vector2.ClampMagnitude(distVecClamp,raio);
				distTouchVec = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				// The clamp length is raio divided by screen width, so the move vector stays
				// small. For example, raio 100 on a 1000-pixel screen caps it at 0.1, and with
				// Velocidade 200 the top speed is 20.
				distTouchVec = Vector2.ClampMagnitude(distTouchVec,raio / Screen.width);

					// movendo o analogico clampado para a posição do limitador
				Vector2 distVecMouseClicked = distVecClamp + Limite.guiTexture.pixelInset.position;
				pixelInset = Analogico.guiTexture.pixelInset;
				pixelInset.position = distVecMouseClicked;
				Analogico.guiTexture.pixelInset = pixelInset;
				
				
					// parametros para a aceleração e rotação
				AcelAtual = Mathf.Lerp(AcelAtual,Move(PosClique.y,PosLimite.y,Limite.guiTexture.pixelInset.height/2),Time.deltaTime);
				RotAtual = Mathf.Lerp(RotAtual,Rot(PosClique.x, PosLimite.x,Limite.guiTexture.pixelInset.width / 2),Time.deltaTime);
			
			}
			
			// With no press, the knob snaps back to the Limite inset origin and both values ease
			// toward 0.
			if(tocouAnalogico == false){
				// estamos usando o vector de aceleração para desacelerar o movimento 
				pixelInset.x = Limite.guiTexture.pixelInset.position.x;
				Analogico.guiTexture.pixelInset = pixelInset;

				pixelInset.y = Limite.guiTexture.pixelInset.position.y;
				Analogico.guiTexture.pixelInset = pixelInset;

				AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
				RotAtual = Mathf.Lerp(RotAtual,0,Time.deltaTime);
			}
			else if(control){
				//Fim do Analogico Move Sistem
				
				
				// -----------
				if(distVecClamp.x > 0)
				velocidadeVec.x = Velocidade * 1; 	// Set Veloc&#65533;ade de Locomo&#65533;&#65533;o X direi&#65533;ta
				if(distVecClamp.x < 0)
				velocidadeVec.x = Velocidade * -1;	// Set Veloc&#65533;ade de Locomo&#65533;&#65533;o X esquerda
				if(distVecClamp.y > 0)
				velocidadeVec.y = Velocidade * 1;	// Set Veloc&#65533;ade de Locomo&#65533;&#65533;o Y subindo(ou em lado da tela)
				if(distVecClamp.y < 0)
				velocidadeVec.y = Velocidade * -1;	// Set Veloc&#65533;ade de Locomo&#65533;&#65533;o Y baixando(ou em outro lado da tela)

				if(control){
					
					// o Vetor do Analogico foi criado observando os eixos de movimenta&#65533;&#65533;o da tela;
					transform.rigidbody.velocity = new Vector3(distTouchVec.x * Velocidade , 0 , distTouchVec.y * Velocidade);
					vel = new Vector3(distVecClamp.x,0,distVecClamp.y);
					transform.rotation = Quaternion.Lerp(transform.rotation , Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);
				}
			}
		}
		#endregion
		#region "Celular"
		if(!Mouse){
		//Kamehameha
			foreach(Touch t1 in Input.touches)
			for(int i = 0; i <Input.touchCount;i++){
			
				// Each pass pairs touch t1 with touch i. Both must be over the button, and touch i
				// must have just begun. With n touches the check runs n × n times per frame.
				if(Botao.guiTexture.HitTest (Input.GetTouch (i).position))
				if(Input.GetTouch(i).phase == TouchPhase.Began && Botao.guiTexture.HitTest(t1.position) && !shadowstep && energia > 20 && control){
					if(!transforme) {
					kame = true;
					StartCoroutine(KiBlast());
					}
					
					
					if(transforme) {
						investida = true;
						
						StartCoroutine(Cannon());
					}
				}
			}
		
			foreach(Touch t1 in Input.touches)
			for(int i = 0; i <Input.touchCount;i++){

				if(Botao3.guiTexture.HitTest (Input.GetTouch (i).position))
				if(Input.GetTouch(i).phase == TouchPhase.Began && Botao3.guiTexture.HitTest(t1.position) && !shadowstep && !soco && comboanimtime <= 0){
					if(!transforme){
					combocont++;
					
						if(combocont <= combocontlimit){
						soco = true;
						
						if(combocont == 1)
						StartCoroutine(Socoatk());
						
						if(combocont >= 2)
						StartCoroutine (SocoatkFinal());
						}
					}
						if(transforme == true){
						kiexp = true;
						StartCoroutine(kiexpansion());
						}
				}
			}
			
			//transformar
			foreach(Touch t1 in Input.touches)
			for(int i = 0; i <Input.touchCount;i++){
			
				if(Botao2.guiTexture.HitTest (Input.GetTouch (i).position))
				if(Input.GetTouch(i).phase == TouchPhase.Began && Botao2.guiTexture.HitTest(t1.position) && !shadowstep && energia > 60 && control && !transforme){
					Transformation();
					transforme = true;
				}
			}
			//shadowstep
			foreach(Touch t1 in Input.touches)
			for(int i = 0; i <Input.touchCount;i++){
			
				if(Botao4.guiTexture.HitTest (Input.GetTouch (i).position))
				if(Input.GetTouch(i).phase == TouchPhase.Began && Botao4.guiTexture.HitTest(t1.position) && !shadowstep && energia > 20 && control){
				shadowstep = true;
				StartCoroutine(ShadowStep());
				}
			}
			
			// Area de observação da posição final do analogico e calculo de sua distancia relatica a movimentação máxima
			ad = (Transform)GetComponent(typeof(Transform));
			pixelInset = Analogico.guiTexture.pixelInset;
			tocouAnalogico = false;	
			// calcula a posição do elementor soft 'Limite.guiTexture.pixelInset.position',
			//usa a posição deste para escalar o valor ao centro do display(pixel coordernate),
			//offset do soft element 'Limite.guiTexture.pixelInset'.
			
			//Calcula o calculo do Analogico digital para na posição do analogico
			PosLimite.x = (Screen.width / 2) + (Limite.guiTexture.pixelInset.position.x) + (Limite.guiTexture.pixelInset.width / 2);
			PosLimite.y = (Screen.height / 2) + (Limite.guiTexture.pixelInset.position.y) + (Limite.guiTexture.pixelInset.height / 2);
			
		
			
			//Calcula o raio de movimentação seja ele a maior distancia que o analogico
			//que se controla pode chegar para ser movimentado.
			raio = Limite.guiTexture.pixelInset.width / 2;
			
			Vector2 distVecClamp = Vector2.zero;
			Vector2 distTouchVec = Vector2.zero;
			
			//Calcula o rascunho do analogico, o caminho ele
			foreach(Touch t1 in Input.touches){
				for(int i = 0; i <Input.touchCount;i++){
					// Touches move the stick only while Input.GetMouseButton(0) is also true in
					// the same frame. If several touches hit the area, the last pair checked sets
					// the stick.
					if(Input.GetMouseButton(0))
					if(area.guiTexture.HitTest(Input.GetTouch(i).position) )
					
					{
					
						animation["andar_001"].speed = 5.0F; 	
						animation.Play ("andar_001");
						
						// se o toque está dentro do raio do limitador(tocou no analogico)
						tocouAnalogico = true;

						PosClique = Input.GetTouch(i).position;
						distancia = Vector2.Distance(PosClique,PosLimite);
						
						//Encontrando o Centro do Limitador
						a = Limite.guiTexture.pixelInset.width / 2;
						b = Limite.guiTexture.pixelInset.height / 2;
					
						//Mantando o analogico dentro do limitador
						// x position of the toched area and the relative size of the screen,
						// x position of the limitador.
					
						pixelInset = Analogico.guiTexture.pixelInset;
						// x position towards the touch(clamprs)
						pixelInset.x = PosClique.x - (Screen.width / 2) - (Limite.guiTexture.pixelInset.width / 2) ;
						// adding the pixel inseted to the guiTexture element for all axiis (x and y)
						Analogico.guiTexture.pixelInset = pixelInset;
					
						// same done to the Y axi
						pixelInset = Analogico.guiTexture.pixelInset;
						pixelInset.y = PosClique.y - (Screen.height / 2) - (Limite.guiTexture.pixelInset.height / 2);
						Analogico.guiTexture.pixelInset = pixelInset;
					
						// estabelecendo os limÃ­tes nÃ£onidos do analogico e do vector 2 como limitante ao toque
						distVecClamp = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
						distVecClamp = Vector2.ClampMagnitude(distVecClamp,raio);
						distTouchVec = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
						distTouchVec = Vector2.ClampMagnitude(distTouchVec,raio / Screen.width);

						// movendo o analogico clampado para a posição do limitador
						Vector2 distVecMouseClicked = distVecClamp + Limite.guiTexture.pixelInset.position;
						pixelInset = Analogico.guiTexture.pixelInset;
						pixelInset.position = distVecMouseClicked;
						Analogico.guiTexture.pixelInset = pixelInset;
						
					
						Debug.Log(PosLimite);
						Debug.Log (PosClique);
						
						// parametros para a aceleração e rotação
						AcelAtual = Mathf.Lerp(AcelAtual,Move(PosClique.y,PosLimite.y,Limite.guiTexture.pixelInset.height/2),Time.deltaTime);
						RotAtual = Mathf.Lerp(RotAtual,Rot(PosClique.x, PosLimite.x,Limite.guiTexture.pixelInset.width / 2),Time.deltaTime);
					
					}
				}
			}
				if(tocouAnalogico == false){
					// estamos usando o vector de aceleração para desacelerar o movimento 
					pixelInset.x = Limite.guiTexture.pixelInset.position.x;
					Analogico.guiTexture.pixelInset = pixelInset;

					pixelInset.y = Limite.guiTexture.pixelInset.position.y;
					Analogico.guiTexture.pixelInset = pixelInset;

					AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
					RotAtual = Mathf.Lerp(RotAtual,0,Time.deltaTime);
				}
				else if(control){
					//Fim do Analogico Move Sistem
				
				
				// -----------
					if(distVecClamp.x > 0)
					velocidadeVec.x = Velocidade * 1; 	// Set Veloc&#65533;ade de Locomo&#65533;&#65533;o X direi&#65533;ta
					if(distVecClamp.x < 0)
					velocidadeVec.x = Velocidade * -1;	// Set Veloc&#65533;ade de Locomo&#65533;&#65533;o X esquerda
					if(distVecClamp.y > 0)
					velocidadeVec.y = Velocidade * 1;	// Set Veloc&#65533;ade de Locomo&#65533;&#65533;o Y subindo(ou em lado da tela)
					if(distVecClamp.y < 0)
					velocidadeVec.y = Velocidade * -1;	// Set Veloc&#65533;ade de Locomo&#65533;&#65533;o Y baixando(ou em outro lado da tela)
				
						// o Vetor do Analogico foi criado observando os eixos de movimenta&#65533;&#65533;o da tela;
					transform.rigidbody.velocity = new Vector3(distTouchVec.x * Velocidade , 0 , distTouchVec.y * Velocidade);
					vel = new Vector3(distVecClamp.x,0,distVecClamp.y);
					transform.rotation = Quaternion.Lerp(transform.rotation , Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);
				}
			// touchcount must be below Input.touchCount when the release happens.
			if(Input.GetMouseButtonUp(0))
			if(area.guiTexture.HitTest(Input.GetTouch(touchcount).position) )
			transform.rigidbody.velocity = Vector3.zero;
		}
		#endregion
	}
	
	/// <summary>
	/// Maps the vertical offset from the Limite centre to acceleration. An offset of 25 with
	/// half-height 50 and MaxAcel 10 gives 5. A TamA of 0 yields infinity or NaN.
	/// </summary>
	public virtual float Move(float PosMy,float PosAy,float TamA){
		float movimento;
		//Algoritimo para calcular a posição onde o mouse está em relação ao local do movimento
		movimento = ((PosMy - PosAy) / 1* MaxAcel)  / TamA;
			
		return movimento;
	}
	
	/// <summary>
	/// The same mapping for the horizontal offset, scaled by MaxRot.
	/// </summary>
	public virtual float Rot(float PosMx,float PosAx,float TamA){
		
		float rotate;
		
		rotate = ((PosMx - PosAx) / 1 * MaxRot)/TamA;
		
		return rotate;
	}
	
	/// <summary>
	/// Beyond maxDistance, returns the point maxDistance from midPoint toward endPoint. Within
	/// range, it returns the zero vector rather than endPoint.
	/// </summary>
	public virtual Vector2 GetConstrainedPosition(Vector2 midPoint , Vector2 endPoint){
		this.dist = (Vector2.Distance(midPoint, endPoint));
		if(Vector2.Distance(midPoint, endPoint) > maxDistance){
			dirVector = endPoint - midPoint;
			dirVector.Normalize();
			return dirVector * maxDistance + midPoint;
		}
		return new Vector2();
	}
	
	/// <summary>
	/// Any collision, pickups included, stops the body first.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision){
		rigidbody.velocity = Vector3.zero;
		if(collision.gameObject.tag == "EnemyAtaqueColisor"){
			animation.CrossFade("StunHit");
			StartCoroutine(StunHit());
			vida -= 1;
		}
		
		// Pickups are matched by clone name. A heart can raise vida to 4 until Update clamps it to
		// 3.
		if(collision.gameObject.name == "HeartObj(Clone)"){
			vida += 1;
			Destroy(collision.gameObject);
		}
		
		if(collision.gameObject.name == "PowerUp(Clone)"){
			if(!transforme){
			 Transformation();
			 transforme = true;
			}
			 Destroy(collision.gameObject);
		}
		
		if(collision.gameObject.name == "Coin(Clone)"){
			coin += 1;
			PlayerPrefs.SetInt("Dinheiro",coin);
			Destroy(collision.gameObject);
		}
		if(collision.gameObject.name == "CoinSilver(Clone)"){
			coinSilver += 1;
			PlayerPrefs.SetInt("DinheiroSilver",coinSilver);
			Destroy(collision.gameObject);
		}
		
	}
	
	public virtual IEnumerator Investidaatk(){
		yield return new WaitForSeconds(targetMode);
		energia -= 60;
		
		Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
		
		inv = true;
		Velocidade = 300;
		rigidbody.velocity = transform.forward * investidavelocity;
		investida = false;
		 
		yield return new WaitForSeconds(1f);
		inv = false;
		Velocidade = 200;
		
		
	}
	
	public virtual IEnumerator Cannon(){
		// Zeroing the cooldown ends the transformation next frame, while the shot still plays out.
		// Control is off from targetMode until 0.7 + 0.3 s later.
		transformcolldown = 0;
		yield return new WaitForSeconds(targetMode);
		control = false;
		energia -= 60;
		
		for(int i = 0;i < 1;i++){
			yield return new WaitForSeconds(0.7f);
		
		Instantiate(investieffect,targetkiblast.transform.position, transform.rotation);
		}
		investida = false;
		yield return new WaitForSeconds(0.3f);
		control = true;
	}
	
	/// <summary>
	/// Control is off for targetMode + 0.7 s. weaponSelecionado comes from PlayerPrefs and must
	/// index the Weapon array.
	/// </summary>
	public virtual IEnumerator KiBlast(){
		control = false;
		yield return new WaitForSeconds(targetMode);
		energia -= 20;
		Instantiate(Weapon[weaponSelecionado],targetkiblast.transform.position, targetkiblast.transform.rotation);
		
		yield return new WaitForSeconds(0.7f);
		kame = false;
		control = true;
		
	}
	
	public virtual IEnumerator kiexpansion(){
		// This also ends the transformation next frame. Velocidade is 300 for 0.5 s and is then
		// set to 200 rather than restored.
		transformcolldown = 0;
		yield return new WaitForSeconds(targetMode);
		energia -= 60;
		yield return new WaitForSeconds(0.5f);
		Instantiate(kiexpansionatk,targetkiblast.transform.position, transform.rotation);
		Velocidade = 300;
		yield return new WaitForSeconds(0.5f);
		kiexp = false;
		Velocidade = 200;
		rigidbody.velocity = Vector3.zero;
		
		yield return new WaitForSeconds(0.3f);
		
	}
	
	/// <summary>
	/// Starts both combo timers. The hit spawns 0.7 s after the effect, and control is set back 0.5
	/// s later.
	/// </summary>
	public virtual IEnumerator Socoatk(){
		combotime = combocooldown;
		
		comboanimtime = comboanimcooldown;
		
		
		Instantiate(socoatkeffect,targetkiblast.transform.position, transform.rotation);
		
		yield return new WaitForSeconds(0.7f);
		Instantiate(socoatk,targetkiblast.transform.position, transform.rotation);
		rigidbody.velocity = Vector3.zero;
		soco = false;
		 
		yield return new WaitForSeconds(0.5f);
		
		
		control = true;
		
	}
	
	public virtual IEnumerator SocoatkFinal(){
		// rotspeed is 7 during the finisher and 5 afterward, whatever it held before.
		rotspeed = 7;
		
		combotime = combocooldown;
		
		comboanimtime = comboanimcooldown;
		
		
		yield return new WaitForSeconds(1f);
		Instantiate(socoatkFinaleffect,targetkiblast.transform.position, transform.rotation);
		
		yield return new WaitForSeconds(0f);
		Instantiate(socoatkFinal,targetkiblast.transform.position, transform.rotation);
		
		rotspeed = 5;
		rigidbody.velocity = Vector3.zero;
		soco = false;
	}
	
	/// <summary>
	/// The stun lasts 1 s, and Update ignores layer 8/11 collisions while it is set.
	/// </summary>
	public virtual IEnumerator StunHit(){
		control = false;
		Stun = true;
		yield return new WaitForSeconds(1);
		Stun = false;
		control = true;
		
	}
	
	public virtual IEnumerator ShadowStep(){
		// Update pushes the body forward for the whole time shadowstep is set, including this
		// wait. Layer 8/9 collisions are then ignored for 2 s, and the setting is global.
		yield return new WaitForSeconds(targetMode);
		Physics.IgnoreLayerCollision(8,9,true);
		energia -= 20;
		Instantiate(Shadowstepobj,transform.position, transform.rotation);
		Velocidade = 300;
		yield return new WaitForSeconds(2);
		Velocidade = 200;
		shadowstep = false;
		rigidbody.velocity = Vector3.zero;
		Physics.IgnoreLayerCollision(8,9,false);
		
		
	}
	
	public virtual void Transformation(){
		// Update counts this down and ends the form at 0.
		transformcolldown = tcTime;
		
		Instantiate(aura,transform.position, transform.rotation);
		
		transforme = true;
	}
	
	public virtual void LevelExpUp(){
		levelExp += 1;
		PlayerPrefs.SetInt ("levelExpTrey",(int)levelExp);
		// Marks the current kills as counted, so the next check only reacts to new ones.
		inimigosmortos1 = inimigosmortos;
	}
	
	public virtual void LevelUp(){
		levelExp = 0;
		PlayerPrefs.SetInt ("levelExpTrey",(int)levelExp);
		Level += 1;
		PlayerPrefs.SetInt ("LevelTrey",(int)Level);
	}
}
