/*
 * Shows how many front and back elements and half-spins the challenge saved in PlayerPrefs under
 * "Defi" requires. Start reads the saved index once and finds the on-screen Text. Every frame,
 * Update turns that index into the defi member at the same position, a switch sets the three
 * counters from a fixed table, and the label is rebuilt from them. The index is not re-read after
 * Start, so a challenge saved later is not picked up by this instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class exigence : MonoBehaviour
{

	/// <summary>
	/// Required half-spin count, shown before "Half-spin"; the table sets it between 0 and 13.
	/// </summary>
	public int vr;
	/// <summary>
	/// Required front count, 0 to 6; in every table row exactly one of sa and sar is non-zero.
	/// </summary>
	public int sa;
	public int sar;
	public defi Defi;
	/// <summary>
	/// Saved challenge index; only 0 to 51 select a challenge, matching the 52 members of defi.
	/// </summary>
	public int queldefi;
	public Text exi;

	// Use this for initialization
	void Start()
	{

		// PlayerPrefs.GetInt returns 0 when the key is absent, so a first run selects challenge a:
		// one front, no back, no half-spin.
		queldefi = PlayerPrefs.GetInt("Defi");

		// The scene needs an object named "exi" with a Text component, or this line throws.
		exi = GameObject.Find("exi").GetComponent<Text>();
	}

	// Update is called once per frame
	void Update()
	{
		// The label is written before the counters are set below, so it shows the previous frame's
		// values, and the fields' initial values on the very first frame. With challenge k, it
		// then reads "2 Front 0 Back 1 Half-spin".
		exi.text = string.Empty + sa + " Front " + sar + " Back " + vr + " Half-spin";

		// Each branch maps the index to the member at the same position, for example 0 to a, 26 to
		// aa and 51 to az. An index outside 0 to 51 matches no branch, so Defi keeps whatever
		// value it already had.
		if (queldefi == 0)
		{
			Defi = exigence.defi.a;

		}
		if (queldefi == 1)
		{
			Defi = exigence.defi.b;

		}
		if (queldefi == 2)
		{
			Defi = exigence.defi.c;

		}
		if (queldefi == 3)
		{
			Defi = exigence.defi.d;

		}
		if (queldefi == 4)
		{
			Defi = exigence.defi.e;

		}
		if (queldefi == 5)
		{
			Defi = exigence.defi.f;

		}
		if (queldefi == 6)
		{
			Defi = exigence.defi.g;

		}
		if (queldefi == 7)
		{
			Defi = exigence.defi.h;

		}
		if (queldefi == 8)
		{
			Defi = exigence.defi.i;

		}
		if (queldefi == 9)
		{
			Defi = exigence.defi.j;

		}
		if (queldefi == 10)
		{
			Defi = exigence.defi.k;

		}
		if (queldefi == 11)
		{
			Defi = exigence.defi.l;

		}
		if (queldefi == 12)
		{
			Defi = exigence.defi.m;

		}
		if (queldefi == 13)
		{
			Defi = exigence.defi.n;

		}
		if (queldefi == 14)
		{
			Defi = exigence.defi.o;

		}
		if (queldefi == 15)
		{
			Defi = exigence.defi.p;

		}
		if (queldefi == 16)
		{
			Defi = exigence.defi.q;

		}
		if (queldefi == 17)
		{
			Defi = exigence.defi.r;

		}
		if (queldefi == 18)
		{
			Defi = exigence.defi.s;

		}
		if (queldefi == 19)
		{
			Defi = exigence.defi.t;

		}
		if (queldefi == 20)
		{
			Defi = exigence.defi.u;

		}
		if (queldefi == 21)
		{
			Defi = exigence.defi.v;

		}
		if (queldefi == 22)
		{
			Defi = exigence.defi.w;

		}
		if (queldefi == 23)
		{
			Defi = exigence.defi.x;

		}
		if (queldefi == 24)
		{
			Defi = exigence.defi.y;

		}
		if (queldefi == 25)
		{
			Defi = exigence.defi.z;

		}
		if (queldefi == 26)
		{
			Defi = exigence.defi.aa;

		}
		if (queldefi == 27)
		{
			Defi = exigence.defi.ab;

		}
		if (queldefi == 28)
		{
			Defi = exigence.defi.ac;

		}
		if (queldefi == 29)
		{
			Defi = exigence.defi.ad;

		}
		if (queldefi == 30)
		{
			Defi = exigence.defi.ae;

		}
		if (queldefi == 31)
		{
			Defi = exigence.defi.af;

		}
		if (queldefi == 32)
		{
			Defi = exigence.defi.ag;

		}
		if (queldefi == 33)
		{
			Defi = exigence.defi.ah;

		}
		if (queldefi == 34)
		{
			Defi = exigence.defi.ai;

		}
		if (queldefi == 35)
		{
			Defi = exigence.defi.aj;

		}
		if (queldefi == 36)
		{
			Defi = exigence.defi.ak;

		}
		if (queldefi == 37)
		{
			Defi = exigence.defi.al;

		}
		if (queldefi == 38)
		{
			Defi = exigence.defi.am;

		}
		if (queldefi == 39)
		{
			Defi = exigence.defi.an;

		}
		if (queldefi == 40)
		{
			Defi = exigence.defi.ao;

		}
		if (queldefi == 41)
		{
			Defi = exigence.defi.ap;

		}
		if (queldefi == 42)
		{
			Defi = exigence.defi.aq;

		}
		if (queldefi == 43)
		{
			Defi = exigence.defi.ar;

		}
		if (queldefi == 44)
		{
			Defi = exigence.defi.aas;

		}
		if (queldefi == 45)
		{
			Defi = exigence.defi.at;
		}
		if (queldefi == 46)
		{
			Defi = exigence.defi.au;
		}
		if (queldefi == 47)
		{
			Defi = exigence.defi.av;
		}
		if (queldefi == 48)
		{
			Defi = exigence.defi.aw;
		}
		if (queldefi == 49)
		{
			Defi = exigence.defi.ax;
		}
		if (queldefi == 50)
		{
			Defi = exigence.defi.ay;
		}
		if (queldefi == 51)
		{
			Defi = exigence.defi.az;
		}
		// Every defi member has a case, so all three counters are overwritten each frame. No row
		// depends on earlier values.
		switch (Defi)
		{

			case defi.a:
				vr = 0;
				sa = 1;
				sar = 0;

				break;

			case defi.b:

				vr = 0;
				sa = 0;
				sar = 1;

				break;
			case defi.c:

				vr = 1;
				sa = 1;
				sar = 0;

				break;
			case defi.d:

				vr = 1;
				sa = 0;
				sar = 1;
				break;
			case defi.e:

				vr = 2;
				sa = 1;
				sar = 0;
				break;
			case defi.f:

				vr = 2;
				sa = 0;
				sar = 1;
				break;
			case defi.g:

				vr = 0;
				sa = 2;
				sar = 0;
				break;
			case defi.h:

				vr = 0;
				sa = 0;
				sar = 2;
				break;
			case defi.i:

				vr = 3;
				sa = 1;
				sar = 0;
				break;
			case defi.j:

				vr = 3;
				sa = 0;
				sar = 1;
				break;
			case defi.k:

				vr = 1;
				sa = 2;
				sar = 0;
				break;
			case defi.l:

				vr = 2;
				sa = 2;
				sar = 0;
				break;
			case defi.m:

				vr = 2;
				sa = 0;
				sar = 2;
				break;
			case defi.n:

				vr = 3;
				sa = 2;
				sar = 0;
				break;
			case defi.o:

				vr = 4;
				sa = 0;
				sar = 2;
				break;
			case defi.p:

				vr = 4;
				sa = 0;
				sar = 1;
				break;
			case defi.q:

				vr = 5;
				sa = 2;
				sar = 0;
				break;
			case defi.r:

				vr = 5;
				sa = 1;
				sar = 0;
				break;
			case defi.s:

				vr = 6;
				sa = 0;
				sar = 1;
				break;
			case defi.t:

				vr = 0;
				sa = 3;
				sar = 0;
				break;
			case defi.u:

				vr = 0;
				sa = 0;
				sar = 3;

				break;
			case defi.v:

				vr = 6;
				sa = 2;
				sar = 0;
				break;

			case defi.w:

				vr = 6;
				sa = 0;
				sar = 2;

				break;
			case defi.x:

				vr = 2;
				sa = 3;
				sar = 0;
				break;
			case defi.y:

				vr = 3;
				sa = 0;
				sar = 3;

				break;

			case defi.z:

				vr = 6;
				sa = 3;
				sar = 0;
				break;


			case defi.aa:

				vr = 6;
				sa = 0;
				sar = 3;

				break;
			case defi.ab:

				vr = 0;
				sa = 4;
				sar = 0;
				break;


			case defi.ac:

				vr = 0;
				sa = 0;
				sar = 4;

				break;
			case defi.ad:

				vr = 8;
				sa = 0;
				sar = 3;

				break;


			case defi.ae:

				vr = 8;
				sa = 3;
				sar = 0;
				break;
			case defi.af:

				vr = 2;
				sa = 4;
				sar = 0;
				break;


			case defi.ag:

				vr = 2;
				sa = 0;
				sar = 4;

				break;

			case defi.ah:

				vr = 5;
				sa = 4;
				sar = 0;
				break;


			case defi.ai:

				vr = 6;
				sa = 0;
				sar = 4;

				break;

			case defi.aj:

				vr = 8;
				sa = 4;
				sar = 0;
				break;


			case defi.ak:

				vr = 9;
				sa = 0;
				sar = 4;

				break;
			case defi.al:

				vr = 11;
				sa = 4;
				sar = 0;
				break;


			case defi.am:

				vr = 12;
				sa = 0;
				sar = 4;

				break;

			case defi.an:

				vr = 0;
				sa = 5;
				sar = 0;
				break;


			case defi.ao:

				vr = 0;
				sa = 0;
				sar = 5;

				break;
			case defi.ap:

				vr = 2;
				sa = 5;
				sar = 0;
				break;

			case defi.aq:

				vr = 2;
				sa = 0;
				sar = 5;

				break;

			case defi.ar:

				vr = 4;
				sa = 0;
				sar = 5;

				break;
			// Index 44 lands here: five front elements and five half-spins, with no back elements.
			case defi.aas:

				vr = 5;
				sa = 5;
				sar = 0;
				break;


			case defi.at:

				vr = 7;
				sa = 0;
				sar = 5;

				break;

			case defi.au:

				vr = 9;
				sa = 5;
				sar = 0;
				break;


			case defi.av:

				vr = 10;
				sa = 0;
				sar = 5;

				break;
			case defi.aw:

				vr = 12;
				sa = 5;
				sar = 0;
				break;


			case defi.ax:

				vr = 13;
				sa = 0;
				sar = 5;

				break;

			case defi.ay:

				vr = 0;
				sa = 6;
				sar = 0;
				break;


			case defi.az:

				vr = 0;
				sa = 0;
				sar = 6;

				break;
		}

	}
	/// <summary>
	/// Member order matters, because the chain above takes the nth member to be index n. Inserting
	/// or reordering members changes which counts each saved index shows.
	/// </summary>
	public enum defi { a, b, c, d, e, f, g, h, i, j, k, l, m, n, o, p, q, r, s, t, u, v, w, x, y, z, aa, ab, ac, ad, ae, af, ag, ah, ai, aj, ak, al, am, an, ao, ap, aq, ar, aas, at, au, av, aw, ax, ay, az };
}
