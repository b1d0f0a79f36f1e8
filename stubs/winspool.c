/* Stand-in for the Windows spooler (winspool.drv): connects no printer, prints the name it gets. */
#include <errno.h>
#include <stdio.h>
#include <string.h>

int AddPrinterConnection(const char *nom)
{
    const char *barre = strrchr(nom, '\\');
    if (*(barre ? barre + 1 : nom) == '\0')
    {
        errno = 1801; /* ERROR_INVALID_PRINTER_NAME */
        return 0;
    }
    printf("AddPrinterConnection %s\n", nom);
    fflush(stdout);
    return 1;
}
