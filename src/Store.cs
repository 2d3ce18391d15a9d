using System;
using UnityEngine;

/// <summary>
/// Store paging. Pages needs at least four entries, indexed 0 to 3.
/// </summary>
[Serializable]
public class Store : MonoBehaviour
{
	public GameObject[] Pages;

	public int currentPage;
	public GUIButton leftButton;
	public GUIButton rightButton;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// A page changes only on a click. Which page is visible at start depends on the scene
		// setup. A click that cannot move the page is dropped, so it does not act later.
		if (this.leftButton.clicked && this.currentPage > 0)
		{
			this.leftButton.clicked = false;
			this.currentPage--;
			this.UpdatePage();
		}
		if (this.rightButton.clicked && this.currentPage < 3)
		{
			this.rightButton.clicked = false;
			this.currentPage++;
			this.UpdatePage();
		}
		this.leftButton.clicked = this.rightButton.clicked = false;
	}

	/// <summary>
	/// Exactly one page is active: the one matching currentPage.
	/// </summary>
	public virtual void UpdatePage()
	{
		if (this.currentPage == 0)
		{
			this.Pages[0].SetActiveRecursively(true);
		}
		else
		{
			this.Pages[0].SetActiveRecursively(false);
		}
		if (this.currentPage == 1)
		{
			this.Pages[1].SetActiveRecursively(true);
		}
		else
		{
			this.Pages[1].SetActiveRecursively(false);
		}
		if (this.currentPage == 2)
		{
			this.Pages[2].SetActiveRecursively(true);
		}
		else
		{
			this.Pages[2].SetActiveRecursively(false);
		}
		if (this.currentPage == 3)
		{
			this.Pages[3].SetActiveRecursively(true);
		}
		else
		{
			this.Pages[3].SetActiveRecursively(false);
		}
	}
}
