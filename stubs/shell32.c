/* Stand-in for the Windows shell's shell32.dll, which Linux lacks. It holds the one function that
   fFace.RegisterAssociation calls after writing the .jfa keys, and prints the event id it got. */
#include <stdio.h>

void SHChangeNotify(int wEventId, unsigned int uFlags, const void *dwItem1, const void *dwItem2)
{
    fprintf(stderr, "SHChangeNotify: event 0x%x\n", wEventId);
}
