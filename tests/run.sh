#!/bin/bash
# Builds the client and its tests, then runs the tests one at a time under Mono inside Xvfb,
# with a temporary HOME (Mono keeps its registry and key store there).
set -e
cd "$(dirname "$0")/.."
dotnet build tests/Client.Tests/Client.Tests.csproj -c Release -nologo -v q
XUNIT=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
rc=0
HOME=$(mktemp -d) MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" timeout 1200 \
  mono "$XUNIT" tests/Client.Tests/bin/Release/net48/Client.Tests.dll -nologo -noshadow -parallel none \
  -xml test-results.xml "$@" || rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
try:
    a = ET.parse("test-results.xml").getroot().find("assembly")
    print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
except Exception as e:
    print("0 passed, 1 failed  (no test results: %s)" % e)
PY
exit $rc
