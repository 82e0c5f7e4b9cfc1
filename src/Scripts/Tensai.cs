using UnityEngine;
using System.Collections;

[System.Serializable]
public class Tensai : MonoBehaviour
{
	
	//referencia dos botões do analogico
	public Transform Limite; 
	public Transform Analogico;
	public Transform Botao;
	public Transform Botao2;
	public Transform Botao3;
	public Transform Botao4;
	
	//variaveis do disparador
	public int weaponSelecionado;
	public GameObject Kiblast;
	public GameObject[] Weapon = new GameObject[5];
	public GameObject targetkiblast;
	public float kiblastvelocity;
	
	//variaveis do analogico
	public Vector2 PosClique;//posição do clique do mouse ou do toque
	public Vector2 PosLimite;//posição da limitação do analogico
	public Touch Toque;
	public float distancia;//distancia entre a posição do clique e do limite
	public float raio;//raio do limite do analogico
	public bool tocouAnalogico;//true se tocar na area do analogico e false se não tocar
	public float MaxAcel;//variavel que define a velocidade maxima do movimento pra frente
	public float AcelAtual;//variavel temporaria que guarda o calculo
	//variaveis diferentes
	public float MaxRot;
	public float RotAtual;
	public float rotspeed;//velocidade do giro
	public float a;//calcula o tamanho do raio em x
	public float b;//calcula o tamanho do raio em y
	public float distance;//calcula a distancia entre os eixos
	public GUITexture anlgc;
	public float radius = 5;//raio da limitação do analogico
	public float maxDistance;//distancia maxima a ser movimentada pelo analogico
	public float dist;//debug da distancia entre os dois pontos
	public Vector2 dirVector;//variavel temporaria para o normalize
	public Rect pixelInset;//variavel para a posição em pixels
	public float normalMultiplier;
	public Vector3 destinationposition;
	public Transform ad;//variavel para atualizar o transform do player
	public Vector3 movement;//variavel de movimento
	public Vector3 aceeel;//variavel de aceleração
	
	public bool investida;
	public bool kame;
	public float investidavelocity;
	public GameObject investidaat;
	public GameObject investieffect;
	
	public float energia;
	
	public bool soco;// valor true ou false para soco
	public GameObject socoatk;//variavel para guardar o efeito de soco
	
	public float vida;// variavel para definir a quantidade de vida
	
	public float targetMode;//variavel para definir o modo do ataque(area ou personagem)
	
	public bool control;// true ou false para os inimigos
	
	public Color col;//cor 
	
	//transformação(chackra)
	public bool transforme;//true ou false para transformar o personagem
	public float transformcolldown;//tempo do cooldown em transformcolldown = 0 como padrão
	public float tcTime; //tempo do cooldown
	public GameObject aura;
	
	//expansão do ki 
	public bool kiexp;//tru ou false para a expansão do ki
	public GameObject kiexpansionatk;//efeito da expansão do ki
	
	//teletransporte(shadow step)
	public bool shadowstep;// true ou false para o teletransporte do personagem
	public GameObject Shadowstepobj;//efeito do teletransporte
	
	//coins
	public int coin;// coins em ouro
	public int coinSilver;//coins em prata
	public AudioSource coinsound;
	
	public int inimigosmortos;
	public int inimigosmortos1;
	
	public float levelExp;
	public float Level;
	
	public bool AtivarMove;
	public int touchcount;
	public GUITexture area;
	public bool Mouse;
	public Vector3 vel;
	public Vector3 velocidadeVec;
	public float Velocidade;
	
	//invencibilidade
	public bool inv;
	
	//soco combo
	public float combotime;
	public float combocooldown;
	
	public float comboanimtime;
	public float comboanimcooldown;
	
	public int combocont;
	public int combocontlimit;
	
	//efeito e ataque no final do combo
	public GameObject socoatkFinal;//ataque final do combo
	public GameObject socoatkFinaleffect;//efeito do ataque final
	
	public bool Stun;
	
	public virtual void Start()
	{
		control = true;
		PlayerPrefs.SetInt("VIDA",(int)vida);
		
		coin = PlayerPrefs.GetInt("Dinheiro");
		coinSilver = PlayerPrefs.GetInt ("DinheiroSilver");
		// chamada da ferencia utilizando o script que foi atraves desse script global para refenciar todos os scripts
		Limite = GameObject.Find("LimiteAnalogico").transform;
		Analogico = GameObject.Find("analogico").transform;
		Botao = GameObject.Find("Botao1(Shuriken)").transform;
		Botao2 = GameObject.Find("Botao2(Chackra)").transform;
		Botao3 = GameObject.Find("Botao3(Attack)").transform;
		Botao4 = GameObject.Find("Botao4(ShadowStep)").transform;
		area = GameObject.Find("AreaDeToque").guiTexture;
		
		weaponSelecionado = PlayerPrefs.GetInt ("WeaponSelecionado");
	}
	
	public virtual void Awake()
	{
	//setar animações por prioridades
		float FlyingRasenAnim = 2.8f;
		float ShadowKakemane = 2.9f;
		float StunHit = 2.7f;
		
        animation["RunNinja"].layer = 1;
        animation["CombatPose"].layer = 0;
		animation["Atk"].layer = 2;
		animation["FlyingRasen"].layer = (int)FlyingRasenAnim;
		animation["ShadowKakemane"].layer = (int)ShadowKakemane;
		animation["StunHit"].layer = (int)StunHit;
		animation["ShurikenTrow"].layer = 3;
	
	}
	
	public virtual void FixedUpdate()
	{		
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		if (inimigosmortos > inimigosmortos1) LevelExpUp();
		if(levelExp >= 30)
		LevelUp();
		if(Level >= 100)
		{
			Level = 100;
			PlayerPrefs.SetInt("LevelTrey", (int)Level);
		}
	}
	
	public virtual void Update()//vai atualizar a cada frame para ser mais rapido
	{
		PlayerPrefs.SetInt("VIDA",(int)vida);// esse comando chama o int do script Delete1 para armazenar a vida do personagem quando o mesmo alterar de nivel do jogo
		
		if(vida < 0)
			vida = 0;
		
		
		if(vida > 3)
			vida = 3;
		
		if(vida == 0)
		Destroy(gameObject);
		
		energia += Time.deltaTime*4;
		
		if(energia < 0)
		energia = 0;
		
		if(energia >= 100)
		energia = 100;
		
		
		//tempo de duração da transformação
		if(transforme == true)
		{
			if(transformcolldown >= 0)
			transformcolldown -= Time.deltaTime;
			
			if(transformcolldown <= 0)
			{
				transformcolldown = 0;
				transforme = false;
				
				GameObject Chackra = null;
				if(Chackra == null)
				Chackra = GameObject.Find("Chackra(Clone)");
			
				if(Chackra)
				Destroy(Chackra);

			}
		}
		
		if(combotime >= 0)
		combotime -= Time.deltaTime;
		
		if(combotime <= 0)
		{
			combotime = 0;
			combocont = 0;
		}
		
		if(comboanimtime >= 0)
		comboanimtime -= Time.deltaTime;
		
		if(comboanimtime <= 0)
		comboanimtime = 0;
		
		if(combocont > combocontlimit)
		combocont = 0;
		
		if(rigidbody.velocity == Vector3.zero)
		animation.CrossFade("CombatPose");
		else
		animation.Stop("CombatPose");
		
		if(Stun == true)
		Physics.IgnoreLayerCollision(8,11,true);
		else
		Physics.IgnoreLayerCollision(8,11,false);
		
		
		//ataque kame
		if(kame == true)
		{
			animation.CrossFade("ShurikenTrow");
		}
		if(investida == true)//ataque da investida
		{
			animation.CrossFade("FlyingRasen");
		}
		if(kiexp == true)//ataque da explosão de ki
		{
			animation.CrossFade("ShadowKakemane");
		}
		
		if(shadowstep == true)
		rigidbody.velocity = transform.forward * investidavelocity;
		
		
		if(control == false && soco == false)
		rigidbody.velocity = Vector3.zero;
		
		
		
		if(soco == true)
		{
			if(combocont == 1)
			{
			animation.CrossFade("Atk");
			rigidbody.velocity = transform.forward * 10;
			}
			if(combocont == 2)
			{
			animation.CrossFade("ComboLee_003");
			rigidbody.velocity = transform.forward * 20;
			}
			if(combocont == 3)
			animation.CrossFade("ComboK_003");
		
		}
		
		
		// movimento do analogico
		
		#if UNITY_STANDALONE || UNITY_WEBPLAYER || UNITY_ANDROID || UNITY_IPHONE
		
		if(Mouse == true)
		{
			
			if(Input.GetMouseButtonUp(0))
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			
			#region ataques
			//ataque
			if(Input.GetButtonDown("Attack") && soco == false && shadowstep == false)
			{
				if(comboanimtime <= 0 && transforme == false)
				{
			
				combocont++;
					if(combocont <= combocontlimit)
					{
						soco = true;
					
						if(combocont == 1)
						StartCoroutine(Socoatk());
				 
						if(combocont >= 2)
						StartCoroutine(SocoatkFinal());
					}
					
				}
				
				if(transforme == true)
				{
					kiexp = true;
					StartCoroutine(kiexpansion());
				}
			}
			
			if(Input.GetButtonDown("Chackra") && energia >= 60 && shadowstep == false && transforme == false)
			{
				Transformation();
				transforme = true;
					
				
			}
			
			
			
			if(Input.GetButtonDown("Shuriken") && energia >= 20 && shadowstep == false)
			{
				
				if(transforme == false)
				{
				kame = true;
				StartCoroutine(KiBlast());
				}
				
				if(transforme == true)
				{
				investida = true;
				StartCoroutine(Cannon());
				}
			
			}
			if(Input.GetButtonDown("ShadowStep") && energia >= 20)
			{
			shadowstep = true;
			StartCoroutine(ShadowStep());
			}
			
		#endregion
			ad = GetComponent(typeof(Transform)) as Transform;// em ad(variavel de transform que o personagem vai carregar na cena)
			pixelInset = Analogico.guiTexture.pixelInset;
			
			tocouAnalogico = false;
			PosLimite.x = Screen.width/2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width/2;
			PosLimite.y = Screen.height/2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height/2;
			
			raio = Limite.guiTexture.pixelInset.width/2;
			Vector2 PosicaoPadraoPixel = new Vector2();
			Vector2 VelocidadeAnalogico = new Vector2();
			if(Input.GetMouseButton(0))//enquanto estiver apertando e segurando o botao esquerdo do mouse
			{
			
			animation["RunNinja"].speed = 3;
				
			animation.Play("RunNinja");
			
				
				
			tocouAnalogico = true;
			PosClique = Input.mousePosition;
				
				
			
			distancia = Vector2.Distance(PosClique,PosLimite);
				
			a = Limite.guiTexture.pixelInset.width/2;//calculou a area do raio a partir de uma celula dele
			b = Limite.guiTexture.pixelInset.height/2;
				
			float x = PosClique.x - Screen.width/2 - Limite.guiTexture.pixelInset.width/2;
			Rect insetX = Analogico.guiTexture.pixelInset;
			insetX.x = x;
			Analogico.guiTexture.pixelInset = insetX;
				
			float y = PosClique.y - Screen.height/2 - Limite.guiTexture.pixelInset.height/2;
			Rect insetY = Analogico.guiTexture.pixelInset;
			insetY.y = y;
			Analogico.guiTexture.pixelInset = insetY;
				
				
			PosicaoPadraoPixel = new Vector2();
			PosicaoPadraoPixel = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
			PosicaoPadraoPixel = Vector2.ClampMagnitude(PosicaoPadraoPixel, raio);

			//para pegar as velocidades
			VelocidadeAnalogico = new Vector2();
			VelocidadeAnalogico = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
			VelocidadeAnalogico = Vector2.ClampMagnitude(VelocidadeAnalogico, raio/Screen.width);

				
			Rect insetPos = Analogico.guiTexture.pixelInset;
			insetPos.position = PosicaoPadraoPixel + Limite.guiTexture.pixelInset.position;
			Analogico.guiTexture.pixelInset = insetPos;
				
			AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y,PosLimite.y,Limite.guiTexture.pixelInset.height/2), Time.deltaTime);
			RotAtual = Mathf.Lerp(RotAtual,Rot(PosClique.x,PosLimite.x,Limite.guiTexture.pixelInset.width/2), Time.deltaTime);

			}

			if(tocouAnalogico == false)
			{
			float x = Limite.guiTexture.pixelInset.position.x;
			Rect insetX = Analogico.guiTexture.pixelInset;
			insetX.x = x;
			Analogico.guiTexture.pixelInset = insetX;
			
			float y = Limite.guiTexture.pixelInset.position.y;
			Rect insetY = Analogico.guiTexture.pixelInset;
			insetY.y = y;
			Analogico.guiTexture.pixelInset = insetY;
			
			AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
			RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
			}
			else if(control == true)
			{
				if(PosicaoPadraoPixel.x > 0)
				velocidadeVec.x = Velocidade*1;
			
				if(PosicaoPadraoPixel.x < 0)
				velocidadeVec.x = Velocidade*-1;
			
				if(PosicaoPadraoPixel.y > 0)
				velocidadeVec.y = Velocidade*1;
			
				if(PosicaoPadraoPixel.y < 0)
				velocidadeVec.y = Velocidade*-1;
			
				if(control == true)
				{
					transform.GetComponent<Rigidbody>().velocity = new Vector3((VelocidadeAnalogico.x)*Velocidade, 0, (VelocidadeAnalogico.y)*Velocidade);
				
					vel = new Vector3(PosicaoPadraoPixel.x,0,PosicaoPadraoPixel.y);
					transform.position = new Vector3(transform.position.x, 0, transform.position.z);
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(GetComponent<Rigidbody>().velocity), Time.deltaTime * rotspeed);
			
				}
			
			}
			
		}
		else //caso não esteja no pc, no android,ios ou blackberry
		{
			#region ataques touch
			foreach (Touch touch in Input.touches)
			{
				for(int i=0; i < Input.touchCount; i++)
				{
				//ataque de ki(Shuriken)
					if(Botao.guiTexture.HitTest(Input.GetTouch(i).position))
		   			{
						if(Input.GetTouch(i).phase == TouchPhase.Began)
						if(Botao.guiTexture.HitTest(touch.position) && shadowstep == false && energia >= 20 && control == true)
							{
								if(transforme == false)
								{
								kame = true;
								StartCoroutine(KiBlast());
								}
								
								if(transforme == true)
								{
								investida = true;
								StartCoroutine(Cannon());
								}
							}
					}
					//ataque padrão
					if(Botao3.guiTexture.HitTest(Input.GetTouch(i).position))
		   			{
						if(Input.GetTouch(i).phase == TouchPhase.Began)
						if((Botao3.guiTexture.HitTest(touch.position))&&(shadowstep == false) && soco == false && comboanimtime <= 0)
							{
								
								if(transforme == false)
								{
								combocont++;
					
								if(combocont <= combocontlimit)
								{
								soco = true;
								if(combocont == 1)
								StartCoroutine(Socoatk());
				 
								if(combocont >= 2)
								StartCoroutine(SocoatkFinal());
								}
								
								}
								
								if(transforme == true)
								{
								kiexp = true;
								StartCoroutine(kiexpansion());
								}
							}
					}
					
					//ataque de transformação (Chackra)
					if(Botao2.guiTexture.HitTest(Input.GetTouch(i).position))
		   			{
						if(Input.GetTouch(i).phase == TouchPhase.Began)
						if(Botao2.guiTexture.HitTest(touch.position) && energia >= 60 && control == true && transforme == false && shadowstep == false)
							{
							Transformation();
							transforme = true;
							}
					}
					//ataque de teletransporte (Shadow Step)
					if(Botao4.guiTexture.HitTest(Input.GetTouch(i).position))
		   			{
						if(Input.GetTouch(i).phase == TouchPhase.Began)
						if(Botao4.guiTexture.HitTest(touch.position) && shadowstep == false && energia >= 20 && control == true)
							{
							shadowstep = true;
							StartCoroutine(ShadowStep());
							}
					}
				}
			}
			#endregion
			ad = GetComponent(typeof(Transform)) as Transform;// em ad(variavel de transform que o personagem vai carregar na cena)
			pixelInset = Analogico.guiTexture.pixelInset;
			
			tocouAnalogico = false;
			PosLimite.x = Screen.width/2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width/2;
			PosLimite.y = Screen.height/2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height/2;
			
			raio = Limite.guiTexture.pixelInset.width/2;
		
			Vector2 PosicaoPadraoPixel = new Vector2();
			Vector2 VelocidadeAnalogico = new Vector2();
			foreach (Touch touch in Input.touches)
			{
				for(int i=0; i < Input.touchCount; i++)
				{
				if(Input.GetMouseButton(0))//enquanto estiver apertando e segurando o botao esquerdo do mouse
				{
					if(area.guiTexture.HitTest(Input.GetTouch(i).position))
					{
				
					animation["RunNinja"].speed = 3;
				
					animation.Play("RunNinja");
			
				
				
					tocouAnalogico = true;
					PosClique = Input.GetTouch(i).position;
				
				
			
					distancia = Vector2.Distance(PosClique,PosLimite);
				
					a = Limite.guiTexture.pixelInset.width/2;//calculou a area do raio a partir de uma celula dele
					b = Limite.guiTexture.pixelInset.height/2;
				
					float x = PosClique.x - Screen.width/2 - Limite.guiTexture.pixelInset.width/2;
					Rect insetX = Analogico.guiTexture.pixelInset;
					insetX.x = x;
					Analogico.guiTexture.pixelInset = insetX;
				
					float y = PosClique.y - Screen.height/2 - Limite.guiTexture.pixelInset.height/2;
					Rect insetY = Analogico.guiTexture.pixelInset;
					insetY.y = y;
					Analogico.guiTexture.pixelInset = insetY;
				
				
					PosicaoPadraoPixel = new Vector2();
					PosicaoPadraoPixel = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
					PosicaoPadraoPixel = Vector2.ClampMagnitude(PosicaoPadraoPixel, raio);

					//para pegar as velocidades
					VelocidadeAnalogico = new Vector2();
					VelocidadeAnalogico = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
					VelocidadeAnalogico = Vector2.ClampMagnitude(VelocidadeAnalogico, raio/Screen.width);

				
					Rect insetPos = Analogico.guiTexture.pixelInset;
					insetPos.position = PosicaoPadraoPixel + Limite.guiTexture.pixelInset.position;
					Analogico.guiTexture.pixelInset = insetPos;
				
				
					Debug.Log(PosLimite);
					Debug.Log(PosClique);
				
					AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y,PosLimite.y,Limite.guiTexture.pixelInset.height/2), Time.deltaTime);
					RotAtual = Mathf.Lerp(RotAtual,Rot(PosClique.x,PosLimite.x,Limite.guiTexture.pixelInset.width/2), Time.deltaTime);
				
					}
				}
				}
			}

				if(tocouAnalogico == false)
				{
				float x = Limite.guiTexture.pixelInset.position.x;
				Rect insetX = Analogico.guiTexture.pixelInset;
				insetX.x = x;
				Analogico.guiTexture.pixelInset = insetX;
			
				float y = Limite.guiTexture.pixelInset.position.y;
				Rect insetY = Analogico.guiTexture.pixelInset;
				insetY.y = y;
				Analogico.guiTexture.pixelInset = insetY;
			
				AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
				RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
				}
				else if(control == true)
				{
					if(PosicaoPadraoPixel.x > 0)
					velocidadeVec.x = Velocidade*1;
			
					if(PosicaoPadraoPixel.x < 0)
					velocidadeVec.x = Velocidade*-1;
			
					if(PosicaoPadraoPixel.y > 0)
					velocidadeVec.y = Velocidade*1;
			
					if(PosicaoPadraoPixel.y < 0)
					velocidadeVec.y = Velocidade*-1;
			
				transform.GetComponent<Rigidbody>().velocity = new Vector3((VelocidadeAnalogico.x)*Velocidade, 0, (VelocidadeAnalogico.y)*Velocidade);
				
					vel = new Vector3(PosicaoPadraoPixel.x,0,PosicaoPadraoPixel.y);
					transform.position = new Vector3(transform.position.x, 0, transform.position.z);
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(GetComponent<Rigidbody>().velocity), Time.deltaTime * rotspeed);
			
				}
			
			if(Input.GetMouseButtonUp(0))
			{
					if(area.guiTexture.HitTest(Input.GetTouch(touchcount).position))
					GetComponent<Rigidbody>().velocity = Vector3.zero;
			}
		}
		#endif
	}
	

	// Move e Rot vão ser as funções de calculos 
	public virtual float Move(float PosMy,float PosAy, float TamA)
	{
		return (PosMy-PosAy)/TamA*MaxAcel;
	}
	
	public virtual float Rot(float PosMx,float PosAx, float TamA)
	{
		return (PosMx-PosAx)/TamA*MaxRot;
	}
	public virtual Vector2 GetConstrainedPosition(Vector2 midPoint, Vector2 endPoint)
	{
		dist = Vector2.Distance(midPoint,endPoint);
		Vector2 constrainedPosition = new Vector2();
		if (Vector2.Distance(midPoint , endPoint)  > maxDistance)
		{
		 dirVector = endPoint - midPoint;
		 dirVector.Normalize();
		 constrainedPosition = (dirVector * maxDistance) + midPoint;
		 }
		 return constrainedPosition;
	}
	/////////// final do movimento

	
	public virtual void OnCollisionEnter(Collision collision) 
	{
		
		rigidbody.velocity = Vector3.zero;
		gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;

		if(collision.gameObject.tag == "EnemyAtaqueColisor")//caso ele colida com a tag do inimigo, faça isso:
		{
			animation.CrossFade("StunHit");
			StartCoroutine(StunHit());
			vida = vida - 1;
		}
					
		if(collision.gameObject.name == "HeartObj(Clone)")
		{
			vida = vida + 1;
			Destroy(collision.gameObject);
		}
		
		if(collision.gameObject.name == "PowerUp(Clone)")
		{
			if(transforme == false)
			{
				Transformation();
				transforme = true;
			}
			
			Destroy(collision.gameObject);
		}
		
		
		if(collision.gameObject.name == "Coin(Clone)")
		{
			coin = coin + 1;
			PlayerPrefs.SetInt("Dinheiro", coin);
			Destroy(collision.gameObject);
		}
		
		if(collision.gameObject.name == "CoinSilver(Clone)")
		{
			coinSilver = coinSilver + 1;
			PlayerPrefs.SetInt("DinheiroSilver", coinSilver);
			Destroy(collision.gameObject);
		}
	
	}////final do oncolisionenter
	
	//Ataques especiais 
	public virtual IEnumerator Investidaatk()
	{
		yield return new WaitForSeconds(targetMode);
		
		energia = energia - 60;
		
		Object.Instantiate(investieffect,targetkiblast.transform.position,transform.rotation);
		
		inv = true;
			
		Velocidade = 300;
		
		rigidbody.velocity = transform.forward * investidavelocity;
		
		investida = false;
		
		yield return new WaitForSeconds(1f);
		
		inv = false;
		
		Velocidade = 200;
	}
	
	public virtual IEnumerator Cannon()
	{
		transformcolldown = 0;
		yield return new WaitForSeconds(targetMode);
		
		control = false;
		
		energia = energia - 60;
		
		int i = 0;
		
		while(i<1)
		{
		yield return new WaitForSeconds(0.7f);
		
		Object.Instantiate(investieffect,targetkiblast.transform.position,transform.rotation);
		
		i++;
		}
		
		investida = false;
		
		yield return new WaitForSeconds(0.3f);
		
		control = true;
	}
	
	public virtual IEnumerator KiBlast()
	{
		control = false;
		yield return new WaitForSeconds(targetMode);
		
		energia = energia - 20;
		
		Object.Instantiate(Weapon[weaponSelecionado],targetkiblast.transform.position ,targetkiblast.transform.rotation);
		
		yield return new WaitForSeconds(0.7f);
		
		kame = false;
		
		control = true;
	}
	
	public virtual IEnumerator kiexpansion()
	{
		transformcolldown = 0;
		yield return new WaitForSeconds(targetMode);
		
		energia = energia - 60;
		
		yield return new WaitForSeconds(0.3f);
		
		Object.Instantiate(kiexpansionatk,targetkiblast.transform.position, transform.rotation);

		Velocidade = 300;
		
		yield return new WaitForSeconds(0.5f);
		
		kiexp = false;
		
		Velocidade = 200;
		rigidbody.velocity = Vector3.zero;
		
		yield return new WaitForSeconds(0.3f);
	}
	
	public virtual IEnumerator Socoatk()
	{
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;
		
		Object.Instantiate(socoatkFinaleffect,targetkiblast.transform.position,transform.rotation);
		
		yield return new WaitForSeconds(0.25f);
		
		Object.Instantiate(socoatkFinaleffect,targetkiblast.transform.position,transform.rotation);
		
		yield return new WaitForSeconds(0.3f);
		
		Object.Instantiate(socoatk,targetkiblast.transform.position ,transform.rotation);
		
		rigidbody.velocity = Vector3.zero;
		soco = false;
		
		yield return new WaitForSeconds(0.5f);
		
		control = true;
	}
	public virtual IEnumerator SocoatkFinal()
	{
		rotspeed = 7;
		
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;
		
		Object.Instantiate(socoatkFinaleffect,targetkiblast.transform.position,transform.rotation);
		
		yield return new WaitForSeconds(0.5f);
		Object.Instantiate(socoatkFinal,targetkiblast.transform.position,transform.rotation);
		
		rotspeed = 5;
		
		rigidbody.velocity = Vector3.zero;
		soco = false;
		
		
	}
	public virtual IEnumerator StunHit()
	{
		control = false;
		Stun = true;
		yield return new WaitForSeconds(0.3f);
		control = true;
		yield return new WaitForSeconds(0.7f);
		Stun = false;
	}
	
	public virtual IEnumerator ShadowStep()
	{
		yield return new WaitForSeconds(targetMode);
		
		Physics.IgnoreLayerCollision(8,9, true);
		
		energia = energia - 20;
		
		Object.Instantiate(Shadowstepobj,transform.position ,transform.rotation);
		
		Velocidade = 300;
		
		yield return new WaitForSeconds(2.0f);
		
		Velocidade = 200;
		
		shadowstep = false;
		
		rigidbody.velocity = Vector3.zero;
		
		Physics.IgnoreLayerCollision(8,9, false);
	}
	
	public virtual void Transformation()
	{
		transformcolldown = tcTime;
		
		Object.Instantiate(aura, transform.position, transform.rotation);
		
		transforme = true;
	}
	
	public virtual void LevelExpUp()
	{
		levelExp = levelExp + 1;
		PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
		inimigosmortos1 = inimigosmortos;
	}
	
	public virtual void LevelUp()
	{
		levelExp = 0;
		PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
		Level += 1;
		PlayerPrefs.SetInt("LevelTrey", (int)Level);
	}
}
