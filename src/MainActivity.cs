/*
 * Hosts a toolbar and a navigation drawer, and swaps Fragment1 or Fragment2 into the content frame
 * when a drawer item is picked. OnCreate wires the drawer toggle to the toolbar, registers the
 * item handler, and shows Fragment1 only on a fresh start.
 */
using Android.App;
using Android.OS;
using Android.Support.Design.Widget;
using System;
using Android.Support.V4.Widget;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;

namespace Wallpaper
{
[Activity (Label = "@string/ApplicationName",
    Theme = "@style/Theme.DesignDemo",
    MainLauncher = true,
    Icon = "@drawable/icon")]

public class MainActivity : AppCompatActivity
{   
    DrawerLayout drawerLayout;
    NavigationView navigationView;

	protected override void OnCreate (Bundle bundle)
	{
		base.OnCreate (bundle);

		SetContentView (Resource.Layout.activity_main);

		drawerLayout = FindViewById<DrawerLayout> (Resource.Id.drawer_layout);

		var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar> (Resource.Id.toolbar);
		SetSupportActionBar (toolbar);

		var drawerToggle = new Android.Support.V7.App.ActionBarDrawerToggle (
			this,  
			drawerLayout, 
			toolbar, 
			Resource.String.drawer_open, 
			Resource.String.drawer_close
		);
		drawerLayout.AddDrawerListener (drawerToggle);
		// Matches the toolbar's drawer icon to the drawer's current open or closed state, and must
		// run after the toggle is added as a listener.
		drawerToggle.SyncState ();

		navigationView = FindViewById<NavigationView> (Resource.Id.nav_view);

        setupDrawerContent (navigationView);

        // If this is the first time the activity is loading, set up the first list fragment.
        if (bundle == null) {
            Android.Support.V4.App.Fragment fragment = null;

            fragment = Fragments.Fragment1.NewInstance ();

            // Replace removes whatever fragment sits in content_frame before adding the new one.
            SupportFragmentManager.BeginTransaction ().Replace (Resource.Id.content_frame, fragment).Commit ();

            drawerLayout.CloseDrawers ();   
        }
	}

	void setupDrawerContent (NavigationView navigationView)
	{
        // Every selected item is checked, but only nav_item1 and nav_item2 change the fragment and
        // close the drawer; any other item leaves both as they are.
        navigationView.NavigationItemSelected += (sender, e) => {
            e.MenuItem.SetChecked (true);
            Android.Support.V4.App.Fragment fragment = null;

            switch (e.MenuItem.ItemId) {
            case Resource.Id.nav_item1: //Fragment_tab1
                fragment = Fragments.Fragment1.NewInstance ();

                SupportFragmentManager.BeginTransaction ().Replace (Resource.Id.content_frame, fragment).Commit ();
                drawerLayout.CloseDrawers ();
                break;

            case Resource.Id.nav_item2: //Fragment_tab2
                fragment = Fragments.Fragment2.NewInstance ();

                SupportFragmentManager.BeginTransaction ().Replace (Resource.Id.content_frame, fragment).Commit ();
                drawerLayout.CloseDrawers ();
                break;
            
            }
        };

	}
 
    public override bool OnCreateOptionsMenu (IMenu menu)
	{
        // The drawer's items are inflated into the navigation view here, not into the toolbar;
        // returning true still lets the options menu be shown.
        navigationView.InflateMenu (Resource.Menu.menu_drawer);
		return true;
	}
}
}
