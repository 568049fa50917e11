/*
 * Integer constants naming startup visual states: Close is 0, the four startup screens are 1 to 4,
 * and Channel stands apart at 100.
 */
namespace Belsavio.Pages.Startup
{
     internal class StartupVisualState
     {
         // Close
         public const int Close = 0;

         // StartupTitle
         public const int StartupTitle = 1;

         // StartupOpening
         public const int StartupOpening = 2;

         // StartupPreload
         public const int StartupPreload = 3;

         // StartupHeroSelection
         public const int StartupHeroSelection = 4;


// Channel
        public const int Channel = 100;

        
    }

}
