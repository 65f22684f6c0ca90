#!/bin/sh
# Builds the pdfboxwrapper stand-in (src/PdfBoxWrapper.java, Apache PDFBox 2 from Debian's
# libpdfbox2-java) into <output folder>/pdfboxwrapper.jar and puts beside it
# <output folder>/jre/bin/java.exe, a shell launcher that runs the machine's java, since
# PdfService starts "<app>/jre/bin/java.exe -Xmx1024m -jar <app>/pdfboxwrapper.jar #server <logdir>".
# The jar's manifest Class-Path names the Debian jars (PDFBOX_JARS, default /usr/share/java).
# Usage: stubs/pdfboxwrapper/build.sh <output folder>
set -e
if [ $# -ne 1 ]; then
    echo "usage: $0 <output folder>" >&2
    exit 2
fi
here=$(cd "$(dirname "$0")" && pwd)
jars=${PDFBOX_JARS:-/usr/share/java}
for j in pdfbox2.jar fontbox2.jar commons-logging.jar; do
    if [ ! -f "$jars/$j" ]; then
        echo "$jars/$j missing: apt-get install -y libpdfbox2-java" >&2
        exit 1
    fi
done
javac_bin=$(command -v javac)
java_bin=$(command -v java)
mkdir -p "$1/jre/bin"
out=$(cd "$1" && pwd)
work=$(mktemp -d)
trap 'rm -rf "$work"' EXIT
cp=$jars/pdfbox2.jar:$jars/fontbox2.jar:$jars/commons-logging.jar
"$javac_bin" --release 8 -nowarn -encoding UTF-8 -cp "$cp" -d "$work/classes" "$here/src/PdfBoxWrapper.java" 2>&1 \
    | grep -v -e 'bootstrap class path' -e '^1 warning$' -e 'release 8.*deprecated' -e '^warning: \[options\]' -e 'suppress further warnings' >&2 || true
[ -f "$work/classes/PdfBoxWrapper.class" ] || { echo "javac failed" >&2; exit 1; }
{
    echo "Main-Class: PdfBoxWrapper"
    echo "Class-Path: $jars/pdfbox2.jar $jars/fontbox2.jar $jars/commons-logging.jar"
} > "$work/manifest.txt"
jar cfm "$out/pdfboxwrapper.jar" "$work/manifest.txt" -C "$work/classes" .
cat > "$out/jre/bin/java.exe" <<LAUNCHER
#!/bin/sh
# Launcher standing in for the bundled JRE's java.exe: runs this machine's java
# (PDFBOXWRAPPER_JAVA, else java on PATH, else the java found when this was built).
if [ -n "\$PDFBOXWRAPPER_JAVA" ]; then exec "\$PDFBOXWRAPPER_JAVA" "\$@"; fi
if command -v java >/dev/null 2>&1; then exec java "\$@"; fi
exec "$java_bin" "\$@"
LAUNCHER
chmod +x "$out/jre/bin/java.exe"
